/*
 * Tests AdsManager, its ShowAds hooks and the LoadingAdds screen by calling them and counting log
 * lines with Run.Count. Counts add up over the whole test, so each expected number includes every
 * matching line logged earlier in that run. Scene changes go through Run.Load and
 * Application.LoadLevel, so the tests can check that the manager instance survives them.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void TheManagerIsKeptAcrossScenesAndShowsOneBannerAtATime()
	{
		Run.Scene(0);
		// The instance taken in scene 0 must still be the same object after scene 1 loads.
		AdsManager first = AdsManager.Instance;
		Run.Load(1);
		Assert.True(first != null);
		Assert.Same(first, AdsManager.Instance);

		first.ShowBannnerAtTop();
		// A second show while the top banner is up is expected to log nothing, so only one banner
		// exists at a time.
		first.ShowSmarBannnerAtBottom();
		Assert.Equal(1, Run.Count("Banner shown: Banner at Top"));
		Assert.Equal(0, Run.Count("Banner shown: SmartBanner at Bottom"));
		// Hiding is expected to log both a hidden line and a destroyed line for the same banner,
		// which frees the slot for the next show.
		first.HideBannner();
		Assert.Equal(1, Run.Count("Banner hidden: Banner at Top"));
		Assert.Equal(1, Run.Count("Banner destroyed: Banner at Top"));
		first.ShowSmarBannnerAtBottom();
		first.HideBannner();
		first.ShowBannnerAtBottom();
		first.HideBannner();
		first.ShowSmarBannnerAtTop();
		Assert.Equal(1, Run.Count("Banner shown: SmartBanner at Bottom"));
		Assert.Equal(1, Run.Count("Banner shown: Banner at Bottom"));
		// There is only one ShowSmarBannnerAtTop call here, so the count of two expects one
		// matching line logged earlier in the run.
		Assert.Equal(2, Run.Count("Banner shown: SmartBanner at Top"));
	}

	[Fact]
	public void AMenuReloadKeepsTheFirstManagerAndDropsTheNew()
	{
		Run.Scene(0);
		AdsManager first = AdsManager.Instance;
		Run.Load(0);
		Assert.Same(first, AdsManager.Instance);
		// After a reload of scene 0, exactly one object may carry AdsManager, and it is the first
		// one.
		Assert.Single(Player.Objects, g => g.GetComponent<AdsManager>() != null);
	}

	[Fact]
	public void AnInterstitialShowsInTheMenuAndTheNextIsRequestedOnClose()
	{
		Run.Scene(0);
		AdsManager.InterstitialId = "inter-1";
		AdsManager.Instance.RequestInterstitial();
		AdsManager.Instance.ShowInterstitial();
		// One request and two shows are expected to log two shown lines, which holds only if the
		// first show leads to the next interstitial being requested.
		AdsManager.Instance.ShowInterstitial();
		Assert.Equal(2, Run.Count("Interstitial shown: unit inter-1"));
	}

	[Fact]
	public void InterstitialsShowOnlyInMenuAndMenuOne()
	{
		Run.Scene(1);
		int shown = Run.Count("Interstitial shown");
		AdsManager.Instance.RequestInterstitial();
		// These presses in scene 1 must not add any "Interstitial shown" line to the starting
		// count.
		Run.Press("attackStyle");
		Run.Press("Alevel1Style");
		Assert.Equal(shown, Run.Count("Interstitial shown"));
		// Registers "Menu 1" as an empty scene, so loading it only changes the level name that the
		// manager checks.
		Player.AddScene("Menu 1", () => { });
		Application.LoadLevel("Menu 1");
		Player.Frame();
		AdsManager.Instance.ShowInterstitial();
		Assert.Equal(shown + 1, Run.Count("Interstitial shown"));
	}

	[Fact]
	public void StartAppUnityAdsAndHeyzapInitialiseAndShow()
	{
		Run.Scene(0);
		AdsManager ads = AdsManager.Instance;
		ads.InitStartApp();
		ads.ShowStartApp();
		ads.ShowStartApp();
		Assert.Equal(2, Run.Count("StartApp ad shown"));

		// Showing before InitUnityadd is expected to log nothing.
		ads.ShowUnityadd();
		ads.InitUnityadd("game-1");
		// The second init is ignored: the one shown line still names game-1, and two shows after
		// init log only one line.
		ads.InitUnityadd("game-2");
		ads.ShowUnityadd();
		ads.ShowUnityadd();
		Assert.Equal(1, Run.Count("Unity Ads shown"));
		Assert.True(Run.Logged("Unity Ads shown: game game-1"));

		ads.InitHeyzapp("publisher-1");
		ads.ShowHeyzapp();
		Assert.True(Run.Logged("Heyzap interstitial shown: publisher publisher-1"));
	}

	[Fact]
	public void ShowAdsHooksForwardAndLoadScenes()
	{
		Run.Scene(0);
		// The ShowAds hooks sit on the AdsManager object and are expected to forward each call to
		// the manager.
		var hooks = Run.Get<ShowAds>("AdsManager");
		hooks.ShowBanner();
		Assert.Equal(1, Run.Count("Banner shown: Banner at Top"));
		hooks.HideBanner();
		Assert.Equal(1, Run.Count("Banner hidden: Banner at Top"));
		AdsManager.Instance.InitUnityadd("game-1");
		hooks.ShowUnityadd();
		Assert.Equal(1, Run.Count("Unity Ads shown"));

		Run.Load(1);
		// Restart reloads the current level, here 1, and Splash loads level 0. Each is checked two
		// frames later.
		hooks.Restart();
		Run.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		hooks.Splash();
		Run.Frames(2);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheLoadingScreenShowsItsBannerOnceAndItsInterstitialWhenLoaded()
	{
		Run.Scene(0);
		// Ten frames let the loading screen show its banner and its interstitial. Each is expected
		// exactly once, with the unit ids shown in the strings.
		Run.Frames(10);
		Assert.Equal(1, Run.Count("Banner shown: SmartBanner at Top, unit YOUR_ADMOB_BANNER_UNIT_ID"));
		Assert.Equal(1, Run.Count("Interstitial shown: unit YOUR_ADMOB_INTERSTITIAL_UNIT_ID"));
		Assert.Same(Run.Get<LoadingAdds>("LoadingAdds"), LoadingAdds.instance);
	}
}
