/*
 * Callbacks an ad raises through its life: load success or failure, open, closing, closed, leaving
 * the app.
 */
namespace GoogleMobileAds.Common
{
    // Listener for Ad events.
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
