// Stand-in for the Google Mobile Ads and AdColony SDK types that src/GoogleMobileAds and src/AdColony name: empty.
namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : System.EventArgs { }
    public class CustomNativeEventArgs : System.EventArgs { }
}

namespace AdColony
{
    public class AppOptions { }
    public class AdOptions { }
    public class Zone { }
    public class InterstitialAd { }
}
