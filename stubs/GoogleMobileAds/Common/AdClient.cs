// Stand-in for the ad SDK's platform client, which can't be had here: there is no ad network, so a
// load always succeeds at once, and an interstitial, as nobody can watch it, is dismissed as soon
// as it opens.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        readonly IAdListener listener;
        bool loaded;
        internal bool onScreen;

        public AdClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void CreateInterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public void ShowBannerView() => onScreen = true;

        public void HideBannerView() => onScreen = false;

        public void DestroyBannerView() => onScreen = loaded = false;

        public bool IsLoaded() => loaded;

        public void ShowInterstitial()
        {
            listener.FireAdOpened();
            listener.FireAdClosing();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial() => loaded = false;
    }
}
