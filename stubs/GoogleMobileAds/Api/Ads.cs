// Stand-in for the ad SDK's API, which can't be had here: banners and interstitials go through the
// stand-in client in Common/AdClient.cs, and their events are raised as that client reports.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>Carries what its Builder was given.</summary>
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public List<string> TestDevices { get; } = new List<string>();
        public List<string> Keywords { get; } = new List<string>();
        public Gender? Gender { get; private set; }
        public DateTime? Birthday { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId) { request.TestDevices.Add(deviceId); return this; }
            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
            public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
            public AdRequest Build() => request;
        }
    }

    public abstract class Ad : IAdListener
    {
        internal readonly AdClient client;

        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        protected Ad() { client = new AdClient(this); }

        /// <summary>
        /// In this stub LoadAd raises AdLoaded before it returns, whereas the SDK loads over the
        /// network and raises AdLoaded or AdFailedToLoad later.
        /// </summary>
        public void LoadAd(AdRequest request) => client.LoadAd(request);

        void IAdListener.FireAdLoaded() => AdLoaded?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdFailedToLoad(string message) => AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        void IAdListener.FireAdOpened() => AdOpened?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosing() => AdClosing?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdClosed() => AdClosed?.Invoke(this, EventArgs.Empty);
        void IAdListener.FireAdLeftApplication() => AdLeftApplication?.Invoke(this, EventArgs.Empty);
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { client.CreateBannerView(adUnitId, adSize, position); }

        /// <summary>Stand-in only: whether the banner is on screen, for the host to read.</summary>
        public bool OnScreen => client.onScreen;

        public void Show() => client.ShowBannerView();
        public void Hide() => client.HideBannerView();
        public void Destroy() => client.DestroyBannerView();
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { client.CreateInterstitialAd(adUnitId); }

        public bool IsLoaded() => client.IsLoaded();
        /// <summary>
        /// In this stub Show raises AdOpened, AdClosing and AdClosed before it returns, whereas in
        /// the SDK AdClosed comes only when the user dismisses the ad.
        /// </summary>
        public void Show() => client.ShowInterstitial();
        public void Destroy() => client.DestroyInterstitial();
    }
}
