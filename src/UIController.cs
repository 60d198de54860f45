/*
 * In-game UI: shows the pause, game-over and complete panels, freezes the car for pause by making
 * its Rigidbody kinematic, and reloads or leaves the scene with an ad. Start looks up the car and
 * the active level, taking the level's playerPos as the save point. Both reloadLevel and a
 * finished rewarded video return the car to that point. Coins are added straight to PlayerPrefs
 * "totalCoins".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class UIController : MonoBehaviour
{
	public GameObject gamePausePanel;
	public GameObject gameOverPanel;
	public GameObject gameCompletePanel;

	public GameObject menu;
	public GameObject video;
	public GameObject rewarededPopUp;

	public GameObject saveBar;
	public Text totalScore;

	public Text rewardedFail;

	public RCC_CarControllerV3 player;
	public LevelOrganizer currentlevelmeta;
	public Transform savePoint;
	// Use this for initialization
	void Start ()
	{
		player = FindObjectOfType<RCC_CarControllerV3>();
		currentlevelmeta = FindObjectOfType<LevelOrganizer> ();
		savePoint = currentlevelmeta.playerPos;
		// The video button is enabled only if a rewarded ad is ready at scene start; otherwise it
		// is also tinted grey.
		if (Advertisement.IsReady ("rewardedVideo")) {
			video.gameObject.GetComponent<Button> ().interactable = true;
		} else {
			video.gameObject.GetComponent<Button> ().interactable = false;
			video.gameObject.GetComponent<Image> ().color = Color.grey;
		}
	}
	
	/// <summary>
	/// getting pause UI with pause option
	/// </summary>
	public void GamePause()
	{
		if(gamePausePanel!=null)
		{

			gamePausePanel.SetActive(true);
			// Pausing does not touch Time.timeScale; a kinematic body just stops responding to
			// physics until Resume clears the flag.
			player.transform.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		}
		Singleton<GameController>.Instance.soundController.playSound (0);
		if (ConsoliAds.Instance) {
			ConsoliAds.Instance.ShowAd (1);
		}
	}

	public void reloadLevel(){
		// Moves the car back to the level start and holds it kinematic for one second before
		// releasePlayer frees it.
		player.transform.position = currentlevelmeta.playerPos.transform.position;
		player.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		// Invoke finds releasePlayer by name, so renaming that method breaks the release.
		Invoke ("releasePlayer", 1.0f);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	private void releasePlayer(){
		player.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
	}
	/// <summary>
	/// Adds coins.
	/// </summary>
	/// <param name="quantity"></param>

	public void addCoins(int quantity){
		int tempCoins = PlayerPrefs.GetInt ("totalCoins", 0);
		// For example, 400 coins plus a 300 reward stores 700.
		PlayerPrefs.SetInt ("totalCoins", tempCoins + quantity);
	}
	/// <summary>
	/// getting gameOverPanel after died
	/// </summary>
	public void showGameOverUI()
	{
		gameOverPanel.SetActive (true);
	}
	public void showGameCompleteUI(){
		gameCompletePanel.SetActive (true);
	}
	/// <summary>
	/// called this method from GameOverPanel => Menu bTN
	/// </summary>
	public void Home()
	{
		Application.LoadLevel ("MainMenu");
		ConsoliAds.Instance.ShowAd (0);
		Singleton<GameController>.Instance.soundController.playSound (0);
		// Time.timeScale is global and survives scene loads, so it is reset to 1 in case a pop-up
		// left it at 0.
		Time.timeScale = 1;
	}
	/// <summary>
	/// called this method from GameOverPanel => Restrat bTN
	/// </summary>
	public void Restart()
	{
		Application.LoadLevel (Application.loadedLevel);
		ConsoliAds.Instance.ShowAd (0);
		Singleton<GameController>.Instance.soundController.playSound (0);
		Time.timeScale = 1;
	}
	public void Resume()
	{
		gamePausePanel.SetActive(false);
		player.transform.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		Singleton<GameController>.Instance.soundController.playSound (0);
	}

	public void Next()
	{
		Time.timeScale = 1;
		// Reloads the current scene, as Restart does.
		Application.LoadLevel (Application.loadedLevel);
		ConsoliAds.Instance.ShowAd (0);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}

	public void crossPressed(){
		video.SetActive (false);
		menu.SetActive (true);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public void okPressed(){
		rewarededPopUp.SetActive (false);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public void ShowUnityRewardedAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", options);
		} else {
			// With no ad ready, the shared popup shows a connection message instead.
			rewarededPopUp.SetActive (true);
			rewardedFail.text = "Check your internet connection and Try Again!!";
		}
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	private void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished : 
			Debug.Log("Ad Finished. Rewarding player...");
			// A finished ad moves the car to the save point taken in Start, which is the level's
			// playerPos.
			player.transform.position = savePoint.transform.position;
			rewarededPopUp.SetActive (true);
			break;
		case ShowResult.Skipped :
			Debug.Log("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed :
			Debug.Log("I swear this has never happened to me before");
			break;
		}
	}
}
