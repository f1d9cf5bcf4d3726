// Stand-in for the Google Mobile Ads (AdMob) plug-in: no network is reached, each call prints what it
// was asked, and no ad ever loads.
using System;

namespace GoogleMobileAds.Api {

	public enum AdPosition { Top }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {

		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("AdMob: load banner " + adUnitId);
		}
	}

	public class InterstitialAd {

		readonly string adUnitId;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("AdMob: load interstitial " + adUnitId);
		}

		public bool IsLoaded () {
			return false;
		}

		public void Show () {
			Console.WriteLine ("AdMob: show interstitial " + adUnitId);
		}
	}
}
