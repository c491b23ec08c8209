/*
 * Drives the main menu with scripted input strings passed to Run after Menu() loads it, then
 * checks saved PlayerPrefs values, active objects, audio volume and recorded output. The tests
 * cover the sound toggle, Play and free mode, the rate and developer links, the Escape dialogs,
 * and the remove-ads purchase and restore. AppStoreBilling.MarkOwned must be called before the
 * click for a purchase or restore to grant anything.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void SoundChoiceTogglesAndIsKeptAcrossMenuLoads () {
		Menu ();
		// The key reads 0 rather than the -1 default, so opening the menu writes Sound itself, and
		// 0 goes with SoundOn being the visible icon.
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound", -1));
		Assert.True (Active ("SoundOn"));
		Assert.False (Active ("SoundOff"));
		// Reloading scene 1 after the click shows the choice is kept: Sound 1 means muted, with
		// volume 0, and the icons swap.
		Run ("click Menu SoundONClick", "scene 1", OneFrame);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Active ("SoundOff"));
		Assert.False (Active ("SoundOn"));
		Run ("click Menu SoundOffClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Active ("SoundOn"));
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsSceneTwoInNormalMode () {
		Menu ();
		GameObject loading = Engine.Find ("Loading");
		Run ("click Menu PlayClick");
		Assert.True (loading.activeSelf);
		// Expecting 0 rather than the -1 default shows Play writes FreeMode as 0, where the free
		// mode button writes 1.
		Assert.Equal (0, PlayerPrefs.GetInt ("FreeMode", -1));
		Assert.Equal (1, Count ("Scene 2 \"Vehicle Selection\" loaded"));
	}

	[Fact]
	public void FreeModeShowsLoadingAndLoadsVehicleSelection () {
		Menu ();
		GameObject loading = Engine.Find ("Loading");
		Run ("click Menu FreeMode");
		Assert.True (loading.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("FreeMode"));
		Assert.Equal (1, Count ("Scene 2 \"Vehicle Selection\" loaded"));
	}

	[Fact]
	public void RateUsOpensTheStorePageAndHidesTheDialog () {
		Menu ();
		// Escape is pressed first so the rate dialog is open before it is clicked and then hidden.
		Run ("key Escape", "click Menu RateUS");
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Equal (1, Count ("OpenURL market://details?id=" + Application.identifier));
		Assert.False (Active ("RateUs"));
	}

	[Fact]
	public void MoreGamesOpensTheDeveloperPage () {
		Menu ();
		Run ("click Menu MoreGames");
		Assert.Equal (1, Count ("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio"));
	}

	[Fact]
	public void EscapeTogglesRateUsUntilRatedThenTheQuitDialog () {
		Menu ();
		Run ("key Escape");
		Assert.True (Active ("RateUs"));
		Run ("key Escape");
		Assert.False (Active ("RateUs"));
		// Once RateUs is set, Escape opens Quit instead. Resume closes it, and only Later sets
		// Engine.quit.
		Run ("click Menu RateUS", "key Escape");
		Assert.True (Active ("Quit"));
		Run ("click Menu Resume");
		Assert.False (Active ("Quit"));
		Run ("key Escape");
		Assert.True (Active ("Quit"));
		Assert.False (Engine.quit);
		Run ("click Menu Later");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void UnpaidRemoveAdsLeavesTheAds () {
		Menu ();
		// The 3-second wait gives the failed purchase time to report and the menu-start
		// interstitial time to show, which proves the ads still run.
		Run ("click Menu RemoveAd", "wait 3");
		Assert.Equal (1, Count ("Purchase failed: remove_ads"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		Assert.Equal (1, Count ("Chartboost interstitial shown at MainMenuStart"));
	}

	[Fact]
	public void PaidRemoveAdsEndsTheAdsAndThePromoIcon () {
		Menu ();
		AppStoreBilling.MarkOwned ("remove_ads");
		Run ("click Menu RemoveAd");
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
		// Visits every place an interstitial could appear, then requires that none was printed and
		// that the promo icon stays hidden back on the menu.
		Run ("scene 1", "wait 4", "scene 3", "open Pause", "open GameOver");
		Assert.DoesNotContain ("interstitial", Printed);
		Run ("scene 1");
		Assert.False (Active ("MoreGames"));
	}

	[Fact]
	public void RestoreGrantsOnlyWhatTheStoreSaysIsOwned () {
		Menu ();
		// The first restore runs with nothing owned, so RemoveAds must stay 0.
		Run ("click Menu Restore");
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		AppStoreBilling.MarkOwned ("remove_ads");
		Run ("click Menu Restore");
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
	}
}
