// Stand-in for the Heyzap ad service SDK: no ads are fetched or shown; each call is reported on the console.
using UnityEngine;

namespace Heyzap
{
    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            Host.Report("[ad] banner shown at the " + options.Position);
        }

        public static void Hide()
        {
            Host.Report("[ad] banner hidden");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Show()
        {
            Host.Report("[ad] interstitial shown");
        }
    }
}
