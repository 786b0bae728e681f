// Stand-in for the Google Mobile Ads plug-in: only the banner positions the game's scripts use.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft }
}
