// Stand-in for the AdMob SDK (GoogleMobileAds.Api): serves no ad, prints what would appear.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Bottom
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			// Marked loaded at once, whatever the request; the real SDK loads ads asynchronously.
			this.loaded = true;
		}

		public void Show () {
			if (this.loaded) {
				Console.WriteLine ("[interstitial ad " + this.adUnitId + "]");
			}
		}
	}

	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("[banner ad " + this.adUnitId + " at " + this.position + "]");
		}
	}
}
