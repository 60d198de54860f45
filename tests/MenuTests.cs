/*
 * Drives the Startup and MainMenu scenes: startup timing, the first-launch reward, menu buttons,
 * rewarded videos, the exit panel, store browsing and buying, and level selection. MainMenu()
 * waits 1.1 s for Startup to move on, and Store() then presses play. Saved values set before these
 * helpers are read by the scene's scripts as they start, while values set later need a frame or a
 * scene reload to show. Advertisement.ready and result pick whether an ad is offered and how it
 * ends.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartupLoadsTheMainMenuAfterOneSecondWithTheBanner ()
	{
		// Startup is expected to hold for about one second: still Startup at 0.9 s, MainMenu by
		// 1.1 s.
		Wait (0.9f);
		Assert.Equal ("Startup", Scene);
		Wait (0.2f);
		Assert.Equal ("MainMenu", Scene);
		Assert.Contains ("ConsoliAds: banner shown", Printed);
	}

	[Fact]
	public void FirstLaunchGivesTheRewardOnce ()
	{
		MainMenuUIControler menu = MainMenu ();
		// On a first launch the reward popup shows and the saved total is 1000 coins.
		Assert.True (menu.rewardedPopUp.activeSelf);
		Assert.Equal (1000, PlayerPrefs.GetInt ("totalCoins"));
		Press (menu.crossPress);
		Assert.False (menu.rewardedPopUp.activeSelf);
		PlayerPrefs.SetInt ("totalCoins", 300);
		// The coin text is expected to follow a saved change within one frame.
		Engine.Frame ();
		Assert.Equal ("300", menu.totalScore.text);

		// LoadLevel only queues the scene; the next frame loads it. On the reload the popup stays
		// hidden and the total is unchanged, so the reward is given once per saved data.
		Application.LoadLevel ("MainMenu");
		Engine.Frame ();
		Assert.False (Find<MainMenuUIControler> ().rewardedPopUp.activeSelf);
		Assert.Equal (300, PlayerPrefs.GetInt ("totalCoins"));
	}

	[Fact]
	public void MainMenuButtonsOpenTheirPanelsAndPages ()
	{
		MainMenuUIControler menu = MainMenu ();
		foreach (string link in new[] { "rateus", "moregames", "privacy" }) {
			Press (() => menu.ButtonClick (link));
			// Only the https prefix is checked, not the page.
			Assert.Contains ("open https://", Printed);
		}
		Press (menu.PrivacyBtn);
		Assert.True (menu.privacyPanel.activeSelf);
		Press (() => menu.ButtonClick ("ok"));
		Assert.False (menu.privacyPanel.activeSelf);
		Press (() => menu.ButtonClick ("exit"));
		Assert.True (menu.exitPanel.activeSelf);
		Assert.Contains ("ConsoliAds: ad", Printed);
		Press (() => menu.ButtonClick ("play"));
		Assert.True (menu.storeUi.gameObject.activeSelf);
		Assert.False (menu.gameObject.activeSelf);
	}

	[Fact]
	public void AFinishedRewardedVideoPaysAThousandCoins ()
	{
		MainMenuUIControler menu = MainMenu ();
		Assert.True (menu.rewarededPopUp.GetComponent<Button> ().interactable);
		Press (menu.ShowUnityRewardedAd);
		// The launch reward of 1000 plus 1000 for the finished video.
		Assert.Equal (2000, PlayerPrefs.GetInt ("totalCoins"));
	}

	[Fact]
	public void ASkippedOrFailedVideoPaysNothingAndNoReadyAdDisablesTheButton ()
	{
		MainMenuUIControler menu = MainMenu ();
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			Advertisement.result = result;
			Press (menu.ShowUnityRewardedAd);
			// The total stays at the launch reward of 1000 after either result.
			Assert.Equal (1000, PlayerPrefs.GetInt ("totalCoins"));
		}
		Advertisement.ready = false;
		// The reload lets the menu read ready = false as it starts.
		Application.LoadLevel ("MainMenu");
		Engine.Frame ();
		Assert.False (Find<MainMenuUIControler> ().rewarededPopUp.GetComponent<Button> ().interactable);
	}

	[Fact]
	public void TheExitPanelRequestsAnAdEachOpeningAndQuits ()
	{
		MainMenuUIControler menu = MainMenu ();
		// Activating directly runs OnEnable at once, without a press or a frame.
		menu.exitPanel.SetActive (true);
		Press (Find<ExitUIController> ().noPressed);
		Assert.False (menu.exitPanel.activeSelf);
		menu.exitPanel.SetActive (true);
		// The Press before it cleared the output, so this ad line can only come from the second
		// opening.
		Assert.Contains ("ConsoliAds: ad 1", Printed);
		Press (Find<ExitUIController> ().YesPressed);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BrowsingTheStoreShowsEachCarWithItsValuesAndIcons ()
	{
		// The saved key numbers cars from 1, so "car3" is store index 2, whose icons the second
		// nextCar below finds hidden.
		PlayerPrefs.SetString ("car3", "purchased");
		StoreUIController store = Store ();
		// Car 0's speed, handling and brakes.
		Assert.Equal (new[] { 0.5f, 0.6f, 0.2f }, new[] { store.Speed.value, store.Handling.value, store.Breaks.value });
		Press (store.nextCar);
		Assert.True (store.Cars [1].activeSelf && store.lockImg [1].gameObject.activeSelf && store.buyImg [1].gameObject.activeSelf);
		Assert.False (store.Cars [0].activeSelf);
		Assert.Equal (new[] { 0.5f, 0.2f, 0.3f }, new[] { store.Speed.value, store.Handling.value, store.Breaks.value });
		Press (store.nextCar);
		Assert.False (store.lockImg [2].gameObject.activeSelf || store.buyImg [2].gameObject.activeSelf);
		Assert.Equal ("1000", store.coinText.text);
	}

	[Fact]
	public void TheStoreStopsAtItsEndsAndPreviousCarHidesTheIconsItLeaves ()
	{
		StoreUIController store = Store ();
		// previousCar at car 0 stays on car 0, and four nextCar calls stop at car 3.
		store.previousCar ();
		Assert.True (store.Cars [0].activeSelf);
		for (int i = 0; i < 4; i++) {
			store.nextCar ();
		}
		Assert.True (store.Cars [3].activeSelf);
		Assert.Equal (0.7f, store.Speed.value);
		Press (store.previousCar);
		Assert.False (store.lockImg [3].gameObject.activeSelf || store.buyImg [3].gameObject.activeSelf || store.Cars [3].activeSelf);
		Assert.True (store.Cars [2].activeSelf);
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndSavesIt ()
	{
		StoreUIController store = Store ();
		// Buying car index 1 leaves 500 of 2500, so it costs 2000 and is saved as "car2".
		PlayerPrefs.SetInt ("totalCoins", 2500);
		store.nextCar ();
		Press (store.purchaseCar);
		Assert.Equal (500, PlayerPrefs.GetInt ("totalCoins"));
		Assert.Equal ("purchased", PlayerPrefs.GetString ("car2"));
		Assert.False (store.lockImg [1].gameObject.activeSelf || store.buyImg [1].gameObject.activeSelf);
	}

	[Fact]
	public void TooFewCoinsOrCarZeroBuyNothing ()
	{
		StoreUIController store = Store ();
		// Car 0 cannot be bought, and 1000 coins are short of car 1's 2000.
		Press (store.purchaseCar);
		Assert.Equal (1000, PlayerPrefs.GetInt ("totalCoins"));
		store.nextCar ();
		Press (store.purchaseCar);
		Assert.Equal (1000, PlayerPrefs.GetInt ("totalCoins"));
		Assert.Equal ("", PlayerPrefs.GetString ("car2"));
		Assert.True (store.lockImg [1].gameObject.activeSelf && store.buyImg [1].gameObject.activeSelf);
	}

	[Fact]
	public void ChoosingACarSavesItAndOpensLevelSelection ()
	{
		StoreUIController store = Store ();
		store.nextCar ();
		Press (store.SelectCar);
		// The chosen store index is saved as curCar.
		Assert.Equal (1, PlayerPrefs.GetInt ("curCar"));
		Assert.True (store.levelselection.activeSelf);
		Assert.False (store.gameObject.activeSelf);
		store.gameObject.SetActive (true);
		Press (store.BackPressed);
		Assert.True (store.mainMenuController.activeSelf);
		Assert.False (store.gameObject.activeSelf);
	}

	[Fact]
	public void LevelSelectionShowsUnlockedLevelsAndLoadsTheChosenOne ()
	{
		// CurLevel 3 unlocks levels 1 to 3, so the locks at indices 0 to 2 are expected hidden.
		PlayerPrefs.SetInt ("CurLevel", 3);
		LevelSelection levels = MainMenu ().levelSelection;
		levels.gameObject.SetActive (true);
		// The panel was inactive at load, so its Start runs on this frame, the first one with it
		// active.
		Engine.Frame ();
		for (int i = 0; i < 10; i++) {
			Assert.Equal (i >= 3, levels.LevelsLockedImg [i].gameObject.activeSelf);
		}
		Press (levels.ExitPressed);
		Assert.True (levels.storePanel.activeSelf);
		levels.gameObject.SetActive (true);
		// Choosing level 4 loads GamePlay with Levels[3] active, requests ad 0 and hides the
		// banner.
		Press (() => levels.SelectedLevel (4));
		Assert.Contains ("ConsoliAds: ad 0", Printed);
		Assert.Contains ("ConsoliAds: banner hidden", Printed);
		Assert.True (levels.loadingPanel.activeSelf);
		Assert.Equal ("GamePlay", Scene);
		Assert.Same (Find<MissionOrganizer> ().Levels [3], Find<LevelOrganizer> ());
	}

	[Fact]
	public void NoUnlockedLevelHidesNoLock ()
	{
		// With no CurLevel saved, every lock is expected to stay shown.
		LevelSelection levels = MainMenu ().levelSelection;
		levels.gameObject.SetActive (true);
		Engine.Frame ();
		Assert.All (levels.LevelsLockedImg, image => Assert.True (image.gameObject.activeSelf));
	}
}
