// Stand-in for the Heyzap ad SDK, an ad service: no ad is fetched or shown; each call prints one line.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        static string publisherId;

        public static void Start(string publisher_id, int options)
        {
            publisherId = publisher_id;
            Console.WriteLine("Heyzap: started with publisher " + publisher_id + ", options " + options);
        }

        public static void ShowMediationTestSuite()
        {
            Say("mediation test suite shown");
        }

        internal static void Say(string what)
        {
            Console.WriteLine("Heyzap: " + what + " for publisher " + publisherId);
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            HeyzapAds.Say("interstitial shown");
        }
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public string Position = "bottom";
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions showOptions)
        {
            HeyzapAds.Say("banner shown at the " + showOptions.Position);
        }

        public static void Hide()
        {
            HeyzapAds.Say("banner hidden");
        }
    }
}
