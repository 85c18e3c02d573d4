/*
 * Keeps one persistent ad controller that starts AdMob with the banner and interstitial ids from
 * the Inspector, preloads an interstitial and shows a banner. Other scripts reach it through the
 * static instance.
 */
using UnityEngine;
using admob;

public class AdManager : MonoBehaviour {
	public static AdManager instance { get; set; }
public string bannerid;
public string intersialid;
	// Use this for initialization
	void Start () {
		// Other scripts call showbanner and showintersial through this instance, and
		// DontDestroyOnLoad keeps the object when scenes change.
		instance = this;
		DontDestroyOnLoad (gameObject);
		admob.Admob.Instance ().initAdmob (bannerid,intersialid);  

		admob.Admob.Instance ().loadInterstitial ();
		showbanner ();
	}

	public void showbanner(){
		admob.Admob.Instance ().showBannerRelative (admob.AdSize.Banner,
													admob.AdPosition.BOTTOM_CENTER,
			                      					5,"defaultBanner");
	}

	/// <summary>
	/// An interstitial is shown only when one is already loaded. Either way a new one is requested,
	/// so the next call has a chance to find one ready.
	/// </summary>
	public void showintersial(){
		if (admob.Admob.Instance ().isInterstitialReady ()) {
			admob.Admob.Instance ().showInterstitial ();
			admob.Admob.Instance ().loadInterstitial ();
		} else {
			admob.Admob.Instance ().loadInterstitial ();
		}
	}

}
