/*
 * Plays the GamePlay scene through GameTest: PlayLevel saves a car index and chooses a 1-based
 * level from the menu's level selection, then each test calls game-scene components directly or
 * through Press, which also checks for the click sound and runs one frame. Time moves only through
 * Wait, in 0.02-second frames scaled by Time.timeScale, so timed checks bracket each expected
 * delay with a shorter and a longer wait. Every test starts from cleared saved data and default ad
 * settings.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	[Fact]
	public void TheSavedCarStartsAtTheChosenLevelAfterTheCountdown ()
	{
		// Level numbers are 1-based and car numbers 0-based: level 3 is Levels[2], and car 2 is
		// cars[2].
		GameSceneController game = PlayLevel (3, 2);
		LevelOrganizer level = Find<LevelOrganizer> ();
		Assert.Same (game._levels.Levels [2], level);
		Assert.Same (game.cars [2], Car.gameObject);
		// The car is placed on the level's start point, (300, 0, 0) for level 3.
		Assert.Equal (level.playerPos.position, Car.transform.position);
		Assert.Contains ("ConsoliAds: banner hidden", Printed);
		Assert.True (level.redLight.activeSelf && level.three.activeSelf && !level.yellowLight.activeSelf);
		// The waits are offset by 0.1 s, so each check falls between countdown steps rather than
		// on the frame where one switches.
		Wait (1.1f);
		Assert.True (level.yellowLight.activeSelf && level.two.activeSelf && !level.redLight.activeSelf && !level.three.activeSelf);
		Wait (1);
		Assert.True (level.greenLight.activeSelf && level.one.activeSelf && !level.yellowLight.activeSelf && !level.two.activeSelf);
		Wait (1);
		Assert.True (level.go.activeSelf && level.startPanel.activeSelf && !level.one.activeSelf);
		Wait (1);
		Assert.False (level.go.activeSelf || level.startPanel.activeSelf);
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextAndPaysAfterFiveSeconds ()
	{
		GameSceneController game = PlayLevel (2, 1);
		UIController ui = Find<UIController> ();
		// Finishing level 2 is expected to save CurLevel 3, unlocking level 3.
		game.GameComplete ();
		Assert.Equal (3, PlayerPrefs.GetInt ("CurLevel"));
		Assert.True (game.playerCamera [1].activeSelf);
		Assert.True (Car.isKinematic);
		// With the scale at 0 every tick counts zero seconds, so ten seconds of frames must not
		// bring the panel; the delay counts scaled time only.
		Time.timeScale = 0;
		Wait (10);
		Assert.False (ui.gameCompletePanel.activeSelf);
		Time.timeScale = 1;
		// 4.9 s is 245 frames, still short of five seconds; 0.2 s more is 10 frames, which passes
		// it.
		Wait (4.9f);
		Assert.False (ui.gameCompletePanel.activeSelf);
		Wait (0.2f);
		Assert.True (ui.gameCompletePanel.activeSelf);
		// The first-launch reward of 1000 plus this level's 200; the score text shows only the
		// 200.
		Assert.Equal (1200, PlayerPrefs.GetInt ("totalCoins"));
		Assert.Equal ("200", ui.totalScore.text);
		Assert.Contains ("ConsoliAds: ad 1", Printed);
	}

	[Fact]
	public void ReplayingAnOlderLevelKeepsCurLevel ()
	{
		// A saved level above 2 + 1 must not be lowered by finishing level 2.
		PlayerPrefs.SetInt ("CurLevel", 5);
		PlayLevel (2, 0).GameComplete ();
		Assert.Equal (5, PlayerPrefs.GetInt ("CurLevel"));
	}

	[Fact]
	public void GameOverShowsItsPanelAndAnAd ()
	{
		PlayLevel (1, 0).gameOver ();
		Assert.True (Find<UIController> ().gameOverPanel.activeSelf);
		Assert.Contains ("ConsoliAds: ad 1", Printed);
	}

	[Fact]
	public void PauseHoldsTheCarAndResumeFreesIt ()
	{
		PlayLevel (1, 0);
		UIController ui = Find<UIController> ();
		Press (ui.GamePause);
		Assert.True (ui.gamePausePanel.activeSelf && Car.isKinematic);
		Press (ui.Resume);
		Assert.False (ui.gamePausePanel.activeSelf || Car.isKinematic);
	}

	[Fact]
	public void BackToStartHoldsTheCarForOneSecond ()
	{
		// reloadLevel is expected to put the car back at the start and hold it for one second:
		// still held at 0.9 s, free by 1.1 s.
		PlayLevel (4, 3);
		UIController ui = Find<UIController> ();
		Car.transform.position = new Vector3 (1, 2, 3);
		Press (ui.reloadLevel);
		Assert.Equal (Find<LevelOrganizer> ().playerPos.position, Car.transform.position);
		Wait (0.9f);
		Assert.True (Car.isKinematic);
		Wait (0.2f);
		Assert.False (Car.isKinematic);
	}

	[Fact]
	public void AFinishedVideoMovesTheCarToTheSavePoint ()
	{
		// With the default settings the ad is ready and finishes, and its callback runs within the
		// call, so the car has moved by the time Press returns.
		PlayLevel (2, 0);
		UIController ui = Find<UIController> ();
		Car.transform.position = new Vector3 (1, 2, 3);
		Press (ui.ShowUnityRewardedAd);
		Assert.Equal (Find<LevelOrganizer> ().playerPos.position, Car.transform.position);
		Assert.True (ui.rewarededPopUp.activeSelf);
		Press (ui.okPressed);
		Assert.False (ui.rewarededPopUp.activeSelf);
		Press (ui.crossPressed);
		Assert.False (ui.video.activeSelf);
		Assert.True (ui.menu.activeSelf);
	}

	[Fact]
	public void WithNoAdReadyTheVideoButtonIsGreyAndThePopUpAsksToTryAgain ()
	{
		// Set before the scene loads, so its scripts find no ad from the start.
		Advertisement.ready = false;
		PlayLevel (2, 0);
		UIController ui = Find<UIController> ();
		Assert.False (ui.video.GetComponent<Button> ().interactable);
		Assert.Equal (Color.grey, ui.video.GetComponent<Image> ().color);
		Press (ui.ShowUnityRewardedAd);
		Assert.True (ui.rewarededPopUp.activeSelf);
		Assert.Equal ("Check your internet connection and Try Again!!", ui.rewardedFail.text);
	}

	[Fact]
	public void LeavingGamePlayLoadsTheMenuOrTheLevelAgain ()
	{
		GameSceneController before = PlayLevel (2, 0);
		// Each scene change is expected to set the scale back to 1; setting 0 first makes the
		// check meaningful.
		Time.timeScale = 0;
		Press (Find<UIController> ().Next);
		Assert.Equal (1, Time.timeScale);
		// The first argument is read before the assignment, so this compares the old controller
		// with the new one and keeps the new one for the next check.
		Assert.NotSame (before, before = Find<GameSceneController> ());
		// Next is expected to show the same level again: Levels[1] for level 2.
		Assert.Same (before._levels.Levels [1], Find<LevelOrganizer> ());
		Time.timeScale = 0;
		Press (Find<UIController> ().Restart);
		Assert.NotSame (before, Find<GameSceneController> ());
		Assert.Equal (1, Time.timeScale);
		Time.timeScale = 0;
		Press (Find<UIController> ().Home);
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EachPopUpFreezesTimeUntilOk ()
	{
		GameSceneController game = PlayLevel (2, 0);
		PopUpHandler popUps = Find<PopUpHandler> ();
		game.ShowLevelDescription ();
		Assert.Equal ("Level Objective", popUps.headingTxt.text);
		Assert.Equal (popUps.LevelDescription [1], popUps.DescriptionTxt.text);
		Assert.True (game.GamePopUp.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Press (popUps.OkPressed);
		Assert.False (game.GamePopUp.activeSelf);
		Assert.Equal (1, Time.timeScale);

		game.midGamePopUp ();
		Assert.Equal ("Hurry Up!", popUps.headingTxt.text);
		// The description is picked from the array, so membership is checked rather than one text.
		Assert.Contains (popUps.DescriptionTxt.text, popUps.GenerateWave);
		Assert.Equal (0, Time.timeScale);
		// The remaining two kinds are set directly and shown with showDescription, since no call
		// starts them here.
		popUps.CurrentPopUp = PopUpHandler.PopUpType.LevelComplete;
		popUps.showDescription ();
		Assert.Equal ("Level Completed!!", popUps.headingTxt.text);
		Assert.Contains (popUps.DescriptionTxt.text, popUps.LevelComplete);
		popUps.CurrentPopUp = PopUpHandler.PopUpType.LevelFailed;
		popUps.showDescription ();
		Assert.Equal ("Level Failed!!", popUps.headingTxt.text);
		Assert.Contains (popUps.DescriptionTxt.text, popUps.LevelFailed);
	}

	[Fact]
	public void BaseUIButtonsLoadTheirScenesAndSetTimeRunning ()
	{
		PlayLevel (3, 1);
		// A second into the countdown the red light has gone, so finding it on after Restart shows
		// the countdown began again.
		Wait (1);
		Press (Find<BaseUI> ().Restart);
		Assert.True (Find<LevelOrganizer> ().redLight.activeSelf);
		Time.timeScale = 0;
		Press (Find<BaseUI> ().Resume);
		Assert.Equal (1, Time.timeScale);
		GameSceneController before = Find<GameSceneController> ();
		Press (Find<BaseUI> ().Next);
		GameSceneController game = Find<GameSceneController> ();
		Assert.NotSame (before, game);
		Assert.Same (game._levels.Levels [2], Find<LevelOrganizer> ());
		// The saved car index 1 survives the reload.
		Assert.Same (game.cars [1], Car.gameObject);
		Press (Find<BaseUI> ().Main);
		Assert.Equal ("MainMenu", Scene);
	}
}
