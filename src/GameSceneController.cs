/*
 * Sets up and ends a gameplay session. Awake enables the car saved as "curCar" and the level
 * matching LevelSelection.currenSelectedLevel, so Start can find that level and start its
 * countdown. On completion it unlocks the next level in PlayerPrefs and freezes the car. After
 * five seconds it shows the complete panel and pays coins through UIController, while pop-ups go
 * through PopUpHandler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour
{
    
    public static bool isCreated;
	public bool isGameOver;
	public bool isGameCompleted;
	public LevelOrganizer currentLevelMeta;
	public MissionOrganizer _levels;
	public GameObject[] cars;
	public GameObject[] playerCamera;

	public GameObject gamecompletePanel;
	public GameObject gameOverPanel;
	public GameObject gamePausePanel;
	public int forTestingLevels;
	public int curSelectedLevel;

	public GameObject GamePopUp;

	private PopUpHandler popUpHandler;
	private UIController uiController;

	//testing variables
	public int forTestingLevel;
	public int curSelectedCar;

    void Awake()
    {
        _levels = FindObjectOfType<MissionOrganizer>();
		popUpHandler = FindObjectOfType<PopUpHandler> ();
		uiController = FindObjectOfType<UIController> ();

		// The index comes from StoreUIController.SelectCar and must fit the cars array;
		// GameComplete also uses it to index playerCamera.
		curSelectedCar = PlayerPrefs.GetInt ("curCar", 0);//0 is default value
		cars [curSelectedCar].gameObject.SetActive (true);
		startLevel();
    }

	void startLevel(){
		// Values 1 to 10 map to Levels[0] to Levels[9]; any other value, including the default 0,
		// activates no level.
		curSelectedLevel = LevelSelection.currenSelectedLevel;
		if(curSelectedLevel == 1){
			_levels.Levels [0].gameObject.SetActive (true);//subtract 1 bcz currentlevelselection as a model is for user side
		}
		else if (curSelectedLevel == 2){
			_levels.Levels [1].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 3){
			_levels.Levels [2].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 4){
			_levels.Levels [3].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 5){
			_levels.Levels [4].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 6){
			_levels.Levels [5].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 7){
			_levels.Levels [6].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 8){
			_levels.Levels [7].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 9){
			_levels.Levels [8].gameObject.SetActive (true);
		}
		else if (curSelectedLevel == 10){
			_levels.Levels [9].gameObject.SetActive (true);
		}
	}
    
    void Start()
	{
		// FindObjectOfType returns only active objects, so this finds the level that startLevel
		// enabled during Awake.
		currentLevelMeta = FindObjectOfType<LevelOrganizer>();
		currentLevelMeta.startingLevelCounting ();
		if (ConsoliAds.Instance) {
			ConsoliAds.Instance.HideBanner ();
		}
    }
    
    public void gameOver()
	{
		uiController.showGameOverUI ();
		if (ConsoliAds.Instance) {
			ConsoliAds.Instance.ShowAd (1);
		}
	}

	public void GameComplete(){
		// The stored value is never lowered, so replaying an earlier level leaves it as is; for
		// example, finishing level 3 while it holds 3 stores 4.
		if (LevelSelection.currenSelectedLevel >= PlayerPrefs.GetInt ("CurLevel")) {
			PlayerPrefs.SetInt ("CurLevel", LevelSelection.currenSelectedLevel + 1);//+1 because we want the level to unlock the next one
		}

		playerCamera[curSelectedCar].SetActive (true);
		RCC_CarControllerV3 playerCar = FindObjectOfType<RCC_CarControllerV3> ();
		if (playerCar != null) {
			// Making the body kinematic stops physics from moving the car during the five-second
			// wait.
			playerCar.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		}
		StartCoroutine (showGameCompleteUI ());
	}

	IEnumerator showGameCompleteUI(){
		// WaitForSeconds uses scaled time, so this wait stalls while Time.timeScale is 0.
		yield return new WaitForSeconds (5);
		uiController.showGameCompleteUI();
		// The reward is 100 per level number; for example, level 4 pays 400 coins, and the same
		// number is shown as the score.
		int giveScore = curSelectedLevel * 100;
		uiController.addCoins (giveScore);
		uiController.totalScore.text = giveScore.ToString ();
		if (ConsoliAds.Instance) {
			ConsoliAds.Instance.ShowAd (1);
		}
	}

	public void ShowLevelDescription(){
		// The type must be set before showDescription, which reads it to pick the heading and
		// text.
		popUpHandler.CurrentPopUp = PopUpHandler.PopUpType.LevelDescription;
		GamePopUp.SetActive (true);
		popUpHandler.showDescription ();
	}
	public void midGamePopUp(){
		popUpHandler.CurrentPopUp = PopUpHandler.PopUpType.GenerateWave;
		GamePopUp.SetActive (true);
		popUpHandler.showDescription ();
	}

}
