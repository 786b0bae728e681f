public enum Loading_type {
    menu_to_gamePlay,
    gamePlay_to_menu
}
