// Stand-in for the Chartboost plug-in: no network is reached, each call prints what it was asked, no
// ad is ever cached, and so none of its events is ever raised.
using System;

namespace ChartboostSDK {

	public enum CBImpressionError { }

	public class CBLocation {

		public static readonly CBLocation GameScreen = new CBLocation ("Game Screen");
		public static readonly CBLocation LevelComplete = new CBLocation ("Level Complete");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {

		// Declared for AdsInappManager to subscribe to; never raised, as nothing is ever cached.
#pragma warning disable CS0067
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps, didFailToLoadRewardedVideo, didFailToLoadInPlay;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didClickMoreApps, didCacheMoreApps, didDisplayMoreApps;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheInPlay, willDisplayVideo;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action didPauseClickForConfirmation;
#pragma warning restore CS0067

		public static void cacheInterstitial (CBLocation location) {
			Console.WriteLine ("Chartboost: cache interstitial at " + location);
		}

		/// <summary>
		/// Always false here, even after cacheInterstitial for the same location; the real plug-in
		/// answers true once an interstitial for it has been cached.
		/// </summary>
		public static bool hasInterstitial (CBLocation location) {
			return false;
		}

		public static void showInterstitial (CBLocation location) {
			Console.WriteLine ("Chartboost: show interstitial at " + location);
		}

		public static void cacheRewardedVideo (CBLocation location) {
			Console.WriteLine ("Chartboost: cache rewarded video at " + location);
		}

		/// <summary>
		/// Always false here, even after cacheRewardedVideo; the real plug-in answers true once a
		/// rewarded video has been cached.
		/// </summary>
		public static bool hasRewardedVideo (CBLocation location) {
			return false;
		}

		public static void showRewardedVideo (CBLocation location) {
			Console.WriteLine ("Chartboost: show rewarded video at " + location);
		}
	}
}
