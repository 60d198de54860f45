/*
 * Builds each scene's objects in code and registers the builders by name with the engine's build
 * list, so loading a scene name runs its builder. Objects are made through Add, which records an
 * optional drawing parent in a shared map that Visible walks, so an inactive panel also hides what
 * it holds. Fields linking scripts to their objects are assigned right after creation, while the
 * build runs. Awake and OnEnable come later: the engine calls them on the build's active objects
 * once the whole builder returns, and objects created inactive wake only when first activated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold: the build list, each scene's objects built in code.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Which object each one is drawn on, so that a hidden panel hides what it holds.
	/// </summary>
	static readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject> ();

	/// <summary>
	/// The order fixes the scene indices used by Application.loadedLevel and LoadLevel(int):
	/// Startup 0, MainMenu 1, GamePlay 2.
	/// </summary>
	public static void Register ()
	{
		Engine.buildList.Add (("Startup", Startup));
		Engine.buildList.Add (("MainMenu", MainMenu));
		Engine.buildList.Add (("GamePlay", GamePlay));
	}

	/// <summary>
	/// An object without a recorded parent is visible when active; one with a parent also needs
	/// that parent visible, e.g. "coins" is hidden while "menu" is inactive. A parent always exists
	/// before its child is added, so the chain has no cycles and the recursion ends.
	/// </summary>
	public static bool Visible (GameObject o)
	{
		return o.activeSelf && (!parents.TryGetValue (o, out GameObject parent) || Visible (parent));
	}

	/// <summary>
	/// The active state is set before any component is attached, so deactivating here runs nothing,
	/// and activating a new object, which already starts active, changes nothing.
	/// </summary>
	static GameObject Add (string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject (name);
		o.SetActive (active);
		if (parent != null) {
			parents [o] = parent;
		}
		return o;
	}

	/// <summary>
	/// The component is attached after the active state is set, so neither Awake nor OnEnable runs
	/// here.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Add (name, parent, active).AddComponent<T> ();
	}

	static void Startup ()
	{
		GameController game = Add<GameController> ("GameController");
		game.soundController = game.gameObject.AddComponent<SoundController> ();
		game.soundController.audioSource = game.gameObject.AddComponent<AudioSource> ();
		// AudioSource prints the clip's name, and GameTest.Press expects "sound: click" after
		// every press, so index 0 must be this clip.
		game.soundController.sounds = new AudioClip[] { new AudioClip { name = "click" } };
		Add<ConsoliAds> ("ConsoliAds");
		Add<InitializeGame> ("InitializeGame");
	}

	static void MainMenu ()
	{
		MainMenuUIControler menu = Add<MainMenuUIControler> ("menu");
		// Panels that start inactive have their Awake and OnEnable run only when first shown.
		StoreUIController store = Add<StoreUIController> ("store", null, false);
		LevelSelection levels = Add<LevelSelection> ("level selection", null, false);
		menu.storeUi = store;
		menu.levelSelection = levels;
		menu.exitUIcontroller = Add<ExitUIController> ("exit panel", null, false);
		menu.exitPanel = menu.exitUIcontroller.gameObject;
		menu.privacyPanel = Add ("privacy panel", null, false);
		menu.rewardedPopUp = Add ("reward popup", null, false);
		menu.totalScore = Add<Text> ("coins", menu.gameObject);
		menu.rewardedFail = Add<Text> ("rewarded fail", menu.gameObject);
		menu.rewarededPopUp = Add<Button> ("rewarded video button", menu.gameObject).gameObject;

		// Four store cars: car 0 starts shown with its lock and buy icons hidden, while cars 1 to
		// 3 start hidden with their icons active.
		store.Cars = new GameObject[4];
		store.lockImg = new Image[4];
		store.buyImg = new Image[4];
		for (int i = 0; i < 4; i++) {
			store.Cars [i] = Add ("car " + i, store.gameObject, i == 0);
			store.lockImg [i] = Add<Image> ("lock " + i, store.gameObject, i > 0);
			store.buyImg [i] = Add<Image> ("buy " + i, store.gameObject, i > 0);
		}
		store.Speed = Add<Slider> ("Speed", store.gameObject);
		store.Handling = Add<Slider> ("Handling", store.gameObject);
		store.Breaks = Add<Slider> ("Breaks", store.gameObject);
		store.coinText = Add<Text> ("store coins", store.gameObject);
		store.mainMenuController = menu.gameObject;
		store.levelselection = levels.gameObject;

		// Ten lock images, all active at first; MenuTests expect locks to be hidden only for
		// unlocked levels.
		levels.LevelsLockedImg = new Image[10];
		for (int i = 0; i < 10; i++) {
			levels.LevelsLockedImg [i] = Add<Image> ("lock level " + (i + 1), levels.gameObject);
		}
		levels.playBtn = Add ("play button", levels.gameObject);
		levels.loadingPanel = Add ("loading panel", levels.gameObject, false);
		levels.storePanel = store.gameObject;
	}

	/// <summary>
	/// Cars start inactive and are found through their RCC_CarControllerV3 component, which
	/// FindObjectsOfType returns only from active objects, so GameTest.Car finds the car that was
	/// switched on.
	/// </summary>
	static void GamePlay ()
	{
		GameSceneController game = Add<GameSceneController> ("GameSceneController");
		game.cars = new GameObject[4];
		game.playerCamera = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			game.cars [i] = Add<Rigidbody> ("car " + i, null, false).gameObject;
			game.cars [i].AddComponent<RCC_CarControllerV3> ();
			game.playerCamera [i] = Add ("finish camera " + i, null, false);
		}
		game.GamePopUp = Add ("popup", null, false);

		MissionOrganizer mission = Add<MissionOrganizer> ("MissionOrganizer");
		mission.Levels = new LevelOrganizer[10];
		// Ten levels start inactive, with start points 100 apart on x: level 3 (i = 2) starts at
		// (300, 0, 0). The countdown objects start with only the red light, "3" and the start
		// panel shown.
		for (int i = 0; i < 10; i++) {
			LevelOrganizer level = mission.Levels [i] = Add<LevelOrganizer> ("level " + (i + 1), null, false);
			level.playerPos = Add ("start", level.gameObject).transform;
			level.playerPos.position = new Vector3 (100 * (i + 1), 0, 0);
			level.redLight = Add ("red light", level.gameObject);
			level.yellowLight = Add ("yellow light", level.gameObject, false);
			level.greenLight = Add ("green light", level.gameObject, false);
			level.three = Add ("3", level.gameObject);
			level.two = Add ("2", level.gameObject, false);
			level.one = Add ("1", level.gameObject, false);
			level.go = Add ("Go", level.gameObject, false);
			level.startPanel = Add ("start panel", level.gameObject);
		}

		UIController ui = Add<UIController> ("UIController");
		ui.gamePausePanel = Add ("pause panel", null, false);
		ui.gameOverPanel = Add ("game over panel", null, false);
		ui.gameCompletePanel = Add ("complete panel", null, false);
		ui.menu = Add ("menu", ui.gameObject, false);
		ui.video = Add<Button> ("video button", ui.gameObject).gameObject;
		ui.video.AddComponent<Image> ();
		ui.rewarededPopUp = Add ("reward popup", null, false);
		ui.saveBar = Add ("save bar", ui.gameObject);
		// Parented to the complete panel, so Show lists the score only while that panel is active.
		ui.totalScore = Add<Text> ("score", ui.gameCompletePanel);
		ui.rewardedFail = Add<Text> ("rewarded fail", ui.rewarededPopUp);

		PopUpHandler popUps = Add<PopUpHandler> ("PopUpHandler");
		// Index i holds the text for level i + 1.
		popUps.LevelDescription = new string[10];
		for (int i = 0; i < 10; i++) {
			popUps.LevelDescription [i] = "Reach the finish line of level " + (i + 1) + ".";
		}
		popUps.LevelComplete = new string[] { "Well driven!", "What a finish!" };
		popUps.LevelFailed = new string[] { "Try again!", "So close!" };
		popUps.GenerateWave = new string[] { "Time is running out!", "Drive faster!" };
		// PopUpHandler shares the scene controller's popup object, so its heading and description
		// are drawn on that popup.
		popUps.popUp = game.GamePopUp;
		popUps.headingTxt = Add<Text> ("heading", popUps.popUp);
		popUps.DescriptionTxt = Add<Text> ("description", popUps.popUp);

		Add<BaseUI> ("BaseUI");
	}
}
