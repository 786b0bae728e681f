public enum ShowDemoAnimation {
    yes,
    no
}
