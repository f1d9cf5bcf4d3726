/*
 * Keeps one ad controller alive across scene loads and drives several ad networks from it. Awake
 * picks the AdMob unit IDs from the inspector flags before Start runs, so every later AdMob
 * request uses the IDs chosen there. Start opens the AppTracker session and Unity Ads, then a
 * short coroutine shows an AdMob top banner and caches interstitials and videos from Chartboost,
 * AdMob and AppTracker. The public show methods try the networks in a fixed fallback order and
 * re-cache whichever network they just used, so the next call can find an ad ready. The Chartboost
 * events are hooked in OnEnable and unhooked in OnDisable; their handlers log, and the
 * should-display ones also return true.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using ChartboostSDK;
using AppTrackerUnitySDK;
using UnityEngine.Advertisements;

public class AdsInappManager : MonoBehaviour
{
	/// <summary>
	/// Null until loadAds first calls loadAdmobInterstitial. After each Show, the field is replaced
	/// with a new instance that is still loading.
	/// </summary>
	private InterstitialAd interstitial;
    private BannerView bannerView;
	
	/// <summary>
	/// The flags choose the AdMob IDs in Awake and the store page in showMoreApps. The two strings
	/// below are filled only by Awake, not by the inspector.
	/// </summary>
	[Header("Android Settings")]
    public bool BraviTix;
    public bool JalraRex;
	public bool QuaviZa;
	string AdmobAndroidBannerID;
	string AdmobAndroidInterstitialID;
	public string LeadboltAndroidID;
	public string UnityAndroidID;
	
	/// <summary>
	/// Static, so each new copy of this component can see the copy that registered first. Only that
	/// registered copy clears it in OnDestroy.
	/// </summary>
	static AdsInappManager instance = null;
	void Awake ()
	{
		// Because I don't trust scene changes
		if (instance) {
			DestroyImmediate (gameObject);
		}
		else
		{
			// Keep this object alive
			DontDestroyOnLoad (gameObject);
			instance = this;
		}
		
		// BraviTix or QuaviZa wins over JalraRex when more than one flag is set. With no flag set,
		// both AdMob IDs stay null.
		if(BraviTix || QuaviZa)
		{
			AdmobAndroidBannerID = "YOUR_ADMOB_BANNER_ID_1";
			AdmobAndroidInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID_1";
		}
		else if(JalraRex)
		{
			AdmobAndroidBannerID = "YOUR_ADMOB_BANNER_ID_2";
			AdmobAndroidInterstitialID = "YOUR_ADMOB_INTERSTITIAL_ID_2";
		}
	}
	
	void Start()
	{
		// The session and Unity Ads start here, before the loadAds coroutine begins, so the
		// AppTracker caching calls in it come after startSession.
		AppTrackerAndroid.startSession(LeadboltAndroidID);
		if (Advertisement.isSupported) { Advertisement.Initialize(UnityAndroidID); }
		
		// The coroutine waits 0.03 seconds, so Start returns before any ad is requested.
		StartCoroutine(loadAds());
		DontDestroyOnLoad(gameObject);
	}

	// Because I don't trust scene changes
	void OnDestroy () {
		// Only the registered copy clears the static, so destroying a duplicate leaves the
		// survivor registered.
		if (instance == this) instance = null;
	}
	
	IEnumerator loadAds()
	{
		yield return new WaitForSeconds(0.03F);
		// The banner is requested first, then each network's interstitial and video caches.
		showAdmobBanner();
		loadChartboostInterstitial();
		loadAdmobInterstitial();
		loadLeadboltInterstitial();
		loadLeadboltVideo();
		loadChartboostVideo();
		
	}
	
	
	#region Public Methods -----------
	
	/// <summary>
	/// Tries a ready Unity Ads video first, then a Chartboost rewarded video at GameScreen, then
	/// AppTracker. After a Chartboost show, a new Chartboost video is cached at once. In the
	/// AppTracker branch, a video plays only if one is already ready, and a new one is cached
	/// either way. With no network ready, nothing is shown.
	/// </summary>
	public void showVideoAd()
	{
		if(isUnityAdsVideoAvailable())
		{
			showUnityAdsVideo();
		}
		else if(Chartboost.hasRewardedVideo(CBLocation.GameScreen))
		{
			Chartboost.showRewardedVideo(CBLocation.GameScreen);
			loadChartboostVideo();
		}
		else
		{
			if(AppTrackerAndroid.isAdReady("video"))
			{
				AppTrackerAndroid.loadModule("video");
			}
			loadLeadboltVideo();
		}
	}
	
	/// <summary>
	/// Tries Chartboost at LevelComplete, then AppTracker in-app, then the AdMob interstitial, and
	/// finally falls through to showVideoAd. Each network is re-cached right after it shows. For
	/// example, with no Chartboost cache but an AppTracker in-app ad ready, the AppTracker ad plays
	/// and another is cached, and AdMob is not touched.
	/// </summary>
	public void showInterstitialAd()
	{
		if(Chartboost.hasInterstitial(CBLocation.LevelComplete))
		{
			Chartboost.showInterstitial(CBLocation.LevelComplete);
			loadChartboostInterstitial();
		}
		else if(AppTrackerAndroid.isAdReady("inapp"))
		{
			AppTrackerAndroid.loadModule("inapp");
			loadLeadboltInterstitial();
		}
		else if(interstitial.IsLoaded())
		{
			interstitial.Show();
			loadAdmobInterstitial();
		} 
		else
		{
			showVideoAd();
		}
	}
	
	public void showMoreApps()
	{
		// The flags are checked in a different order than in Awake. With JalraRex and QuaviZa
		// both set, ads use the first ID set but the second store page opens. With no flag set,
		// nothing opens.
		if(BraviTix)
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000001");
		}
		else if(JalraRex)
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000002");
		}
		else if(QuaviZa)
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000003");
		}
	}
	
	public void showRateUs()
	{
		// Builds the store link from this app's bundle identifier, so it needs no per-flag ID.
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
	}
	
	
	/// <summary>
	/// Uses the banner ID chosen in Awake. loadAds calls this once, and each call builds a new
	/// BannerView into the field.
	/// </summary>
	public void showAdmobBanner()
	{
		string adUnitId = AdmobAndroidBannerID;
		
		 // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
	    // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
		
        // Load the banner with the request.
        bannerView.LoadAd(request);
	}	
	
	
	/// <summary>
	/// A fresh InterstitialAd is created for each load, so IsLoaded on the field reports false
	/// until the new request finishes.
	/// </summary>
	public void loadAdmobInterstitial()
	{
		string adUnitId = AdmobAndroidInterstitialID;
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	
	
	/// <summary>
	/// Unlike showInterstitialAd, this does nothing when the AdMob ad is not loaded; there is no
	/// fallback to other networks.
	/// </summary>
	public void showAdmobInterstitial()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
			loadAdmobInterstitial();
		}
	}

	
	/// <summary>
	/// Gives the same answer as the Unity Ads check at the top of showVideoAd.
	/// </summary>
	public bool isUnityAdsVideoAvailable()
	{
		if(Advertisement.IsReady())
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	
	public void showUnityAdsVideo()
	{
		Advertisement.Show();
	}

	
	/// <summary>
	/// Only caches the ad. AppTrackerAndroid.loadModule with the same "inapp" name displays it, in
	/// showInterstitialAd.
	/// </summary>
	public void loadLeadboltInterstitial()
	{
		AppTrackerAndroid.loadModuleToCache("inapp");
	}

	
	/// <summary>
	/// Only caches the ad. The "video" name must match the one showVideoAd checks and loads.
	/// </summary>
	public void loadLeadboltVideo()
	{
		AppTrackerAndroid.loadModuleToCache("video");
	}
	
	
	/// <summary>
	/// Makes the same check as the third branch of showVideoAd.
	/// </summary>
	public bool isLeadboltVideoAvailable()
	{
		if(AppTrackerAndroid.isAdReady("video"))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	/// <summary>
	/// Caches at LevelComplete, the location showInterstitialAd checks; a cache at another location
	/// would not be found there.
	/// </summary>
	public void loadChartboostInterstitial()
	{
		Chartboost.cacheInterstitial(CBLocation.LevelComplete);
	}

	
	/// <summary>
	/// Makes the same check as the second branch of showVideoAd.
	/// </summary>
	public bool _isChartboostHasRewardedVideo()
	{
		if(Chartboost.hasRewardedVideo(CBLocation.GameScreen))
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	
	/// <summary>
	/// Caches at GameScreen, the location showVideoAd checks and shows.
	/// </summary>
	public void loadChartboostVideo()
	{
		Chartboost.cacheRewardedVideo(CBLocation.GameScreen);
	}
	
	#endregion
	
	
	#region Chartboost Delegate Methods	

	
	/// <summary>
	/// Every handler is added here and removed in OnDisable with the same method, so turning the
	/// component off and on does not stack duplicate handlers.
	/// </summary>
	void OnEnable()
	{
	// Listen to all impression-related events
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}

	void OnDisable()
	{
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}


	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}

	void didDismissInterstitial(CBLocation location) {
		Debug.Log("didDismissInterstitial: " + location);
	}

	void didCloseInterstitial(CBLocation location) {
		Debug.Log("didCloseInterstitial: " + location);
	}

	void didClickInterstitial(CBLocation location) {
		Debug.Log("didClickInterstitial: " + location);
	}

	void didCacheInterstitial(CBLocation location) {
		Debug.Log("didCacheInterstitial: " + location);
	}

	/// <summary>
	/// Returning true lets Chartboost display the interstitial. The more-apps and rewarded-video
	/// checks below also return true.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location) {
		Debug.Log("shouldDisplayInterstitial: " + location);
		return true;
	}

	void didDisplayInterstitial(CBLocation location) {
		Debug.Log("didDisplayInterstitial: " + location);
	}

	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
	}

	void didDismissMoreApps(CBLocation location) {
		Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
	}

	void didCloseMoreApps(CBLocation location) {
		Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
	}

	void didClickMoreApps(CBLocation location) {
		Debug.Log(string.Format("didClickMoreApps at location: {0}", location));
	}

	void didCacheMoreApps(CBLocation location) {
		Debug.Log(string.Format("didCacheMoreApps at location: {0}", location));
	}

	bool shouldDisplayMoreApps(CBLocation location) {
		Debug.Log(string.Format("shouldDisplayMoreApps at location: {0}", location));
		return true;
	}

	void didDisplayMoreApps(CBLocation location) {
		Debug.Log("didDisplayMoreApps: " + location);
	}

	void didFailToRecordClick(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}

	void didDismissRewardedVideo(CBLocation location) {
		Debug.Log("didDismissRewardedVideo: " + location);
	}

	void didCloseRewardedVideo(CBLocation location) {
		Debug.Log("didCloseRewardedVideo: " + location);
	}

	void didClickRewardedVideo(CBLocation location) {
		Debug.Log("didClickRewardedVideo: " + location);
	}

	void didCacheRewardedVideo(CBLocation location) {
		Debug.Log("didCacheRewardedVideo: " + location);
	}

	bool shouldDisplayRewardedVideo(CBLocation location) {
		Debug.Log("shouldDisplayRewardedVideo: " + location);
		return true;
	}

	/// <summary>
	/// The reward amount is only logged; this handler grants nothing.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}

	void didDisplayRewardedVideo(CBLocation location) {
		Debug.Log("didDisplayRewardedVideo: " + location);
	}

	void didCacheInPlay(CBLocation location) {
		Debug.Log("didCacheInPlay called: " + location);
	}

	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) {
		Debug.Log(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
	}

	void didPauseClickForConfirmation() {
		Debug.Log("didPauseClickForConfirmation called");
	}

	void willDisplayVideo(CBLocation location) {
		Debug.Log("willDisplayVideo: " + location);
	}

	#endregion
	
}
