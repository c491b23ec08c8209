/*
 * Checks which ad network each ad call type shows, and in what order, by reading the printed
 * "shown" lines. Covers the main menu's first and later visits, vehicle selection, pause and game
 * end. Each test starts from a fresh launch and drives the ads by loading scenes and by opening
 * and closing the inactive ad objects.
 */
using UnityEngine;
using Xunit;

public class AdTests : GameTest {
	[Fact]
	public void FirstMenuVisitShowsMainMenuStartAfterThreeSecondsAndLaterVisitsMainMenuEndAtOnce () {
		Menu ();
		Run ("wait 2.8");
		Assert.Empty (Lines (" shown"));
		// 2.8 + 0.2 crosses the 3-second mark for the first ad. "scene 1" then reloads the menu as
		// a later visit.
		Run ("wait 0.2", "scene 1");
		Assert.Equal (new [] { "Chartboost interstitial shown at MainMenuStart", "Chartboost interstitial shown at MainMenuEnd" }, Lines (" shown"));
	}

	[Fact]
	public void SelectionTriesChartboostThenAdMobBeforeAppLovin () {
		// AppLovin is preloaded so that it is ready, yet it must not be chosen.
		AppLovin.PreloadInterstitial ();
		Menu ();
		Run ("scene 2", "close SelectionAds", "open SelectionAds");
		Assert.Equal (new [] { "Chartboost interstitial shown at Static", "AdMob interstitial shown" }, Lines (" shown"));
	}

	[Fact]
	public void PauseNeverTriesChartboostAndFallsBackToVungleWhichMutes () {
		Menu ();
		Run ("scene 3");
		for (int i = 0; i < 5; i++)
			Run ("open Pause", "close Pause");
		Assert.Equal (new [] { "AdMob interstitial shown", "AppLovin interstitial shown", "Unity Ads interstitial shown",
			"AppLovin interstitial shown", "Vungle ad shown at " + VungleScript.vunglePlacementID }, Lines (" shown"));
		// Vungle's turn also leaves the sound muted.
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void GameEndAlternatesAppLovinFirstAndAdMobFirstBetweenFallbacks () {
		AppLovin.PreloadInterstitial ();
		Menu ();
		Run ("scene 3");
		for (int i = 0; i < 4; i++)
			Run ("open GameOver", "close GameOver");
		Assert.Equal (new [] { "Chartboost interstitial shown at GameLoopEnd", "AppLovin interstitial shown",
			"Chartboost interstitial shown at GameLoopEnd", "AdMob interstitial shown" }, Lines (" shown"));
	}
}
