/*
 * Launches with server list files and checks that the values read from them reach PlayerPrefs and
 * decide what the menu and game-over screens show. Covered are storage and a failed download, the
 * reward panel and promo icons for YES or NO, the rating reward, and how the promo icons cycle
 * through games, follow dragging and pick their slot. Clicks are checked through recorded OpenURL
 * lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerListTests : GameTest {
	[Fact]
	public void SplashStoresTheListsFifteenValues () {
		Launch (FullList (), "wait 0.1");
		Assert.Equal ("YES", PlayerPrefs.GetString ("CanshowCustomPopup"));
		// Seven games, each with a link and an image, plus CanshowCustomPopup make fifteen values.
		// Game 2's link is AdsIds.appId and game 7 uses own.png.
		for (int n = 1; n <= 7; n++) {
			Assert.Equal (n == 2 ? AdsIds.appId : "https://example.com/game" + n, PlayerPrefs.GetString ("Game" + n + "Url"));
			Assert.Equal (Data (n == 7 ? "own.png" : "game.png"), PlayerPrefs.GetString ("Image" + n + "Url"));
		}
	}

	[Fact]
	public void RatingStoresCanRate () {
		Launch (List ("CanRate", "NO"), "wait 0.1");
		Assert.Equal ("NO", PlayerPrefs.GetString ("CanRate"));
	}

	[Fact]
	public void FailedDownloadsStoreNothingAndKeepEarlierValues () {
		PlayerPrefs.SetString ("Game1Url", "earlier");
		PlayerPrefs.SetString ("CanRate", "NO");
		// A list that cannot be loaded must leave earlier keys as they were and write no
		// CanshowCustomPopup.
		Launch (Data ("missing.plist"), "wait 0.1");
		Assert.Equal ("earlier", PlayerPrefs.GetString ("Game1Url"));
		Assert.Equal ("NO", PlayerPrefs.GetString ("CanRate"));
		Assert.False (PlayerPrefs.HasKey ("CanshowCustomPopup"));
	}

	[Fact]
	public void RewardPanelAndPromoIconsShowOnlyForYes () {
		Menu ();
		Assert.True (Active ("IncentiveRating"));
		Assert.True (Active ("MoreGames"));
		// Reloading with the NO list hides the reward panel and both promo icons, including the
		// one on GameOver.
		Menu (FullList ("NO"));
		Assert.False (Active ("IncentiveRating"));
		Assert.False (Active ("MoreGames"));
		Run ("scene 3", "open GameOver");
		Assert.False (Active ("MoreGamesEnd"));
	}

	[Fact]
	public void TakingTheRewardRatesAddsCoinsAndHides () {
		Menu ();
		PlayerPrefs.SetInt ("coincollected", 5);
		Run ("click IncentiveRating Clicked");
		Assert.Equal (1, Count ("OpenURL https://itunes.apple.com/app/idYOUR_APP_ID"));
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		// The starting 5 coins become 1005, so taking the reward adds 1000.
		Assert.Equal (1005, PlayerPrefs.GetInt ("coincollected"));
		Assert.False (Active ("IncentiveRating"));
	}

	[Fact]
	public void MenuIconMovesToTheNextGameOnEachShowingAndEvery15Seconds () {
		Menu ();
		Image icon = Get<Image> ("MoreGames");
		Assert.Equal ("Sprite 3x2", icon.overrideSprite.ToString ());
		// Hiding and reshowing the icon advances it, so the sprite changes from 3x2 to 5x4.
		Run ("click MoreGames ImageClicked", "close MoreGames", "open MoreGames", "wait 0.1");
		Assert.Equal ("Sprite 5x4", icon.overrideSprite.ToString ());
		Run ("click MoreGames ImageClicked", "wait 15", "click MoreGames ImageClicked");
		// The three clicks open game1, then game7 after the reshow, then game3 after the 15-second
		// wait, which shows the target advances each time.
		Assert.Equal (new [] { "OpenURL https://example.com/game1", "OpenURL https://example.com/game7", "OpenURL https://example.com/game3" }, Lines ("OpenURL"));
	}

	[Fact]
	public void MenuIconDragsToThePointerDroppingClicksUntilReleasedAndCrossHidesIt () {
		Menu ();
		// While dragging, the icon follows the pointer to (120, 80) and a click opens nothing.
		// After EndDrag the same click opens game1.
		Run ("send MoreGames BeginDrag", "mouse 120 80", "send MoreGames Drag", "click MoreGames ImageClicked");
		Assert.Equal (new Vector3 (120, 80, 0), Engine.Find ("MoreGames").transform.position);
		Assert.Equal (0, Count ("OpenURL https://example.com/game1"));
		Run ("send MoreGames EndDrag", "click MoreGames ImageClicked", "send MoreGames Cross");
		Assert.Equal (1, Count ("OpenURL https://example.com/game1"));
		Assert.False (Active ("MoreGames"));
	}

	[Fact]
	public void EndIconPicksItsSlotByTheSharedCountsParity () {
		Menu ();
		// Two GameOver visits land in different slots: the first shows 5x4 and opens game7, the
		// second shows 3x2 and opens game5.
		Run ("scene 3", "open GameOver", "wait 0.1", "click MoreGamesEnd ImageClicked");
		Assert.Equal ("Sprite 5x4", Get<Image> ("MoreGamesEnd").overrideSprite.ToString ());
		Run ("scene 3", "open GameOver", "wait 0.1", "click MoreGamesEnd ImageClicked");
		Assert.Equal ("Sprite 3x2", Get<Image> ("MoreGamesEnd").overrideSprite.ToString ());
		Assert.Equal (new [] { "OpenURL https://example.com/game7", "OpenURL https://example.com/game5" }, Lines ("OpenURL"));
	}
}
