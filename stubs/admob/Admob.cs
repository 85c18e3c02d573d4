// Stand-in for the AdMob plugin, an ad service (not its code): no network; a load makes one
// interstitial ready and a show uses it up; it keeps what it was given and showed.
namespace admob {
	public class AdSize {
		public static readonly AdSize Banner = new();
	}

	public static class AdPosition {
		public const int BOTTOM_CENTER = 1;
	}

	public class Admob {
		static Admob instance;
		public string bannerId, interstitialId;
		public string bannerName;
		public int bannerPosition, bannersShown, interstitialsShown;
		bool interstitialReady;

		public static Admob Instance() { return instance ?? (instance = new Admob()); }

		public void initAdmob(string bannerID, string fullID) {
			bannerId = bannerID;
			interstitialId = fullID;
		}

		public void loadInterstitial() { interstitialReady = true; }

		public bool isInterstitialReady() { return interstitialReady; }

		public void showInterstitial() {
			if (interstitialReady)
				interstitialsShown++;
			interstitialReady = false;
		}

		public void showBannerRelative(AdSize size, int position, int marginY, string instanceName) {
			bannerName = instanceName;
			bannerPosition = position;
			bannersShown++;
		}
	}
}
