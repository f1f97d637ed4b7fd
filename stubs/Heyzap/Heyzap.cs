// Stand-in for the Heyzap ads SDK: no network; a fetched video becomes available, and ads shown are logged.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) => Debug.Log("Heyzap started");
    }

    public static class HZVideoAd
    {
        static bool available;
        public static void Fetch() => available = true;
        public static bool IsAvailable() => available;

        public static void Show()
        {
            available = false;
            Debug.Log("Heyzap video ad shown");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Debug.Log("Heyzap interstitial ad shown");
    }
}
