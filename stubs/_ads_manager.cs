// Stand-in for the game's ad and in-app purchase services, reached as _ads_manager.Instance. No ad
// is shown and nothing is bought: banners and interstitials print one line, there is never a
// rewarded ad to show, and the billing stand-in always answers unpaid.
using System;
using GoogleMobileAds.Api;

public class _ads_manager
{
    public static readonly _ads_manager Instance = new _ads_manager();

    public void hideBanner() => Console.WriteLine("ads: banner hidden");
    public void _show_admob_Banner(AdPosition position) => Console.WriteLine("ads: banner " + position);
    public void _show_admob_Banner_Smart(AdPosition position) => Console.WriteLine("ads: smart banner " + position);
    public void Pause_ad() => Console.WriteLine("ads: interstitial Pause_ad");
    public void Comp_ad() => Console.WriteLine("ads: interstitial Comp_ad");
    public void Fail_ad() => Console.WriteLine("ads: interstitial Fail_ad");

    public void admobRewarded_unity()
    {
        Console.WriteLine("ads: no rewarded ad to show");
        UI_Manager.instance.show_noRewarded_panel();
    }

    public void inAppDeals(int deal) => Console.WriteLine("billing: deal " + deal + " unpaid, nothing granted");
}
