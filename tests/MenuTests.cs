/*
 * Tests the menu scene and AdManager. Menu resets all state, sets the screen width and runs one
 * frame. Each test then sends a button message and checks the loaded level, the "playMode"
 * preference or the Admob counters.
 */
using admob;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	static GameObject Menu(int width) {
		Scenes.Reset();
		Screen.width = width;
		Scenes.Frame();
		return GameObject.Find("Menu");
	}

	[Fact]
	public void StartShowsTheBannerAndOnASmallScreenTheSmallButtons() {
		GameObject menu = Menu(400);
		gestionbutton g = menu.GetComponent<gestionbutton>();
		Assert.True(g.buttonsmalsize.activeSelf);
		Assert.False(g.buttongrandsize.activeSelf);
		// Ad counters carry over between tests, so each check compares against a count taken
		// first.
		int banners = Admob.Instance().bannersShown;
		menu.SendMessage("startbutton");
		Scenes.Frame();
		Assert.Equal(banners + 1, Admob.Instance().bannersShown);
	}

	[Theory]
	[InlineData("startbutton", 1, "")]
	[InlineData("LevelModbutton", 3, "Level")]
	[InlineData("costumbutton", 3, "custom")]
	public void EachButtonLoadsItsSceneAndShowsAnInterstitial(string button, int scene, string mode) {
		GameObject menu = Menu(800);
		int shown = Admob.Instance().interstitialsShown;
		menu.SendMessage(button);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(mode, PlayerPrefs.GetString("playMode"));
		Assert.Equal(shown + 1, Admob.Instance().interstitialsShown);
	}

	[Fact]
	public void ExitQuits() {
		Menu(800).SendMessage("Exittbutton");
		Assert.True(Application.quit);
	}

	[Fact]
	public void AdManagerStartsThePluginAndShowsOnlyAReadyInterstitial() {
		Admob ads = Admob.Instance();
		// This uses up any ready interstitial, so the readiness checked after Menu must come from
		// AdManager's start.
		ads.showInterstitial();
		Menu(800);
		Assert.Equal(("banner-id", "interstitial-id", AdPosition.BOTTOM_CENTER, "defaultBanner"), (ads.bannerId, ads.interstitialId, ads.bannerPosition, ads.bannerName));
		Assert.True(ads.isInterstitialReady());
		int shown = ads.interstitialsShown;
		AdManager.instance.showintersial();
		Assert.Equal(shown + 1, ads.interstitialsShown);
		ads.showInterstitial();
		// None is ready now, so this only loads.
		AdManager.instance.showintersial();
		// Of the two new shows, one came from showintersial and one from the direct call, and the
		// last showintersial only reloaded.
		Assert.Equal(shown + 2, ads.interstitialsShown);
		Assert.True(ads.isInterstitialReady());
	}

	[Fact]
	public void LoadingLoadsTheBattleOnceATenthOfASecondHasPassed() {
		Menu(800).SendMessage("LevelModbutton");
		Scenes.Frame();
		float started = Time.time;
		Scenes.Until(() => Application.loadedLevel == 2, 100);
		// Scene 2 is expected once 0.1 s has passed, within one frame.
		Assert.InRange(Time.time - started, 0.1f, 0.1f + Time.deltaTime);
	}
}
