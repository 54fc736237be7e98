using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// One persistent ad manager that keeps a banner and two interstitials. When an interstitial closes
/// it may refill fuel and restart the game timer.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour 
{
	
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;
	private static GoogleMobileAdsDemoScript instance = null;
	void Start()
	{
		RequestBanner();
		RequestInterstitial ();
		RequestInterstitialVideo ();

	}

	/// <summary>
	/// Null until some instance has run Awake.
	/// </summary>
	public static GoogleMobileAdsDemoScript Instance
	{
		get
		{
			return instance; }
	}
	

	/// <summary>
	/// The first instance survives scene loads. A copy in a later scene destroys itself, so only
	/// one set of ads is kept.
	/// </summary>
	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}


	public void RateUsLink(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.selbetec.cartheftcarextrextremingracing");
	}
	public void MoreGamesLink(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=dordelia+games");
	}

	// show banner
	public void showB(){
		// bannerView is only created in Start, so this needs Start to have run.
		bannerView.Show();
	}
	//Hide banner
	public void HideBannerAds(){
		bannerView.Hide();
	}
// show Intersialads
	public void showI(){
		// A loaded interstitial is kept; otherwise it is destroyed and a fresh one requested, and the
		// show waits 2 seconds for it to load. If it is still not loaded, nothing is shown.
		if (!interstitial.IsLoaded()) {
			interstitial.Destroy();
			RequestInterstitial();
		}
		// Started by name, so the string must match the coroutine's method name exactly.
		StartCoroutine("DisplatIntersial");
		}
	// Intersialvideo ad call
	public void showIV(){
		if (!interstitialVideo.IsLoaded()) {
			interstitialVideo.Destroy();
			RequestInterstitialVideo();
		}
		StartCoroutine("DisplatIntersialVideo");
	}

	// intersial ad
	IEnumerator DisplatIntersial() {
		yield return new WaitForSeconds(2.0f);
		ShowInterstitial();
	}
	// intersialvideo ad
	IEnumerator DisplatIntersialVideo() {
		yield return new WaitForSeconds(2.0f);
		ShowInterstitialVideo();
	}

	//request intersialvideo
	private void RequestInterstitialVideo()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Both interstitials share the same handlers, so closing either one destroys and
		// re-requests both.
		interstitialVideo = new InterstitialAd(adUnitId);
		
		// Called when an ad request has successfully loaded.
		interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitialVideo.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitialVideo.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitialVideo.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitialVideo.LoadAd(createAdRequest());
	}
	//request Banner ads
	private void RequestBanner()
	{  string bannerId = "YOUR_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the user returned from the app after an ad click.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the ad is closed.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		bannerView.LoadAd (createAdRequest ());
	}
  //request intersial ads
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		
		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		interstitial.LoadAd (createAdRequest ());
	}

	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Every banner and interstitial request uses this same targeting and test-device list.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
			.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				
				.Build();
	}
	//show  intersial ads
	private void ShowInterstitial()
	{
		// When not loaded, this only logs, and the caller gets no signal that nothing was shown.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		
		}
	}
	// show intersialvideo ads

	private void ShowInterstitialVideo()
	{
		if (interstitialVideo.IsLoaded()) {
			interstitialVideo.Show();
		} else {
			print("Interstitial is not ready yet.");
			
		}
	}







	#region Banner callback handlers
	
	public  void HandleAdLoaded(object sender, EventArgs args)
	{
	
		print("HandleAdLoaded event received.");
	}
	
	public  void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	
		print("HandleFailedToReceiveAd event received with message: "
		      + args.Message);
	}
	
	public  void HandleAdOpened(object sender, EventArgs args)
	{
	
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
	
		print("HandleAdClosing event received");
	}
	
	public  void HandleAdClosed(object sender, EventArgs args)
	{
	
		print("HandleAdClosed event received");
	
	}
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
	
		print("HandleAdLeftApplication event received");
	}
	#endregion
	
	#region Interstitial callback handlers
	
	public  void HandleInterstitialLoaded(object sender, EventArgs args)
	{
	
		print("HandleInterstitialLoaded event received.");
	}
	
	public  void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
	}
	
	public  void HandleInterstitialOpened(object sender, EventArgs args)
	{
	
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
	
		print("HandleInterstitialClosing event received");
		// HandleInterstitialClosed repeats this destroy-and-request, so one close reloads both ads
		// twice.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		 RequestInterstitialVideo();
	}
	
	public  void HandleInterstitialClosed(object sender, EventArgs args)
	{
	// "Add" set to 1 marks that this ad was shown for a refill. It is reset to 0 here so later
	// closes skip the refill. The scene must contain an object named "MainCamera" with a PlayArea.
	if (PlayerPrefs.GetInt("Add") == 1) {
			GameObject cam = GameObject.Find("MainCamera");
			PlayArea playArea = cam.GetComponent<PlayArea>();
			
			playArea.FuelAlert.enabled = false;					// to refil car
			
			// The timer restarts from 150 whatever value it had.
			playArea.timervalue = 150;
			// Started by name on PlayArea, so TimerText must be a coroutine there.
			playArea.StartCoroutine("TimerText");					// start game after ad
			PlayerPrefs.SetInt("Add",0);
		}
		print("HandleInterstitialClosed event received");
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo();
	}
	
	public  void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
	
		print("HandleInterstitialLeftApplication event received");
			interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo();	
	}
	#endregion
}
