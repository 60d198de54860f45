/*
 * Main menu: grants a one-time coin gift, shows the "totalCoins" balance every frame, routes menu
 * buttons by string name and pays coins for a finished Unity rewarded video. Coins live only in
 * PlayerPrefs, shared with the store and gameplay scripts, so no field caches them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MainMenuUIControler : MonoBehaviour
{
	public LevelSelection levelSelection;
    public ExitUIController exitUIcontroller;
	public StoreUIController storeUi;
	public GameObject privacyPanel;
    public GameObject exitPanel;
	public GameObject rewardedPopUp;
	public Text totalScore;
	public Text rewardedFail;

	public GameObject rewarededPopUp;

	// Use this for initialization
	void Start ()
	{
		GiveReward ();
		// The rewarded button is enabled only if an ad is ready when the menu starts.
		if (Advertisement.IsReady ("rewardedVideo")) {
			rewarededPopUp.GetComponent<Button> ().interactable = true;
		} else {
			rewarededPopUp.GetComponent<Button> ().interactable = false;
		}
	}
	void GiveReward(){
		
		// The "reward" flag makes this a one-time gift: the first run sets coins to 1000,
		// overwriting rather than adding, and later runs return here.
		if (PlayerPrefs.GetString ("reward") == "done") {
			return;
		}
		rewardedPopUp.SetActive (true);
		PlayerPrefs.SetInt ("totalCoins", 1000);
		PlayerPrefs.SetString ("reward", "done");
	}

	public void crossPress(){
		rewardedPopUp.SetActive(false);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Polling each frame keeps the label in step with coins changed elsewhere, such as by the
		// ad callback.
		updateCoins ();
	}

	void updateCoins(){
		int coins = PlayerPrefs.GetInt ("totalCoins",0);
		totalScore.text = coins.ToString();
	}

	public void ButtonClick(string name)
	{
		// The name strings come from button setup; a name that matches no case does nothing.
		switch (name)
		{
		case "play":
				storeUi.gameObject.SetActive (true);
				gameObject.SetActive (false);
				Singleton<GameController>.Instance.soundController.playSound (0);
			break;
		case "rateus":
		    // The store link is built from the app's own bundle identifier.
		    Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
				Singleton<GameController>.Instance.soundController.playSound (0);
			break;
                
        case "moregames":
				Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
				Singleton<GameController>.Instance.soundController.playSound (0);
			break;
		case "exit":
            exitPanel.gameObject.SetActive(true);
				Singleton<GameController>.Instance.soundController.playSound (0);
				ConsoliAds.Instance.ShowAd (0);
			break;
		case "privacy":
				Application.OpenURL("https://studio.example/privacy-policy");
				Singleton<GameController>.Instance.soundController.playSound (0);
				break;
		case "ok":
				privacyPanel.SetActive(false);
				Singleton<GameController>.Instance.soundController.playSound (0);
			break;
		}
	}
	public void PrivacyBtn(){
		privacyPanel.gameObject.SetActive (true);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public void ShowUnityRewardedAd()
	{
		// The callback is attached before Show because the ad reports its result only through it.
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", options);
		} else {
			// When no ad is ready, the button is disabled instead and nothing is granted.
			rewarededPopUp.GetComponent<Button> ().interactable = false;
		}
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	private void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished : 
			Debug.Log("Ad Finished. Rewarding player...");
			// Only a finished ad pays; skipped and failed ads just log.
			addCoins (1000);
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
	private void addCoins(int quantity){
		int tempCoins = PlayerPrefs.GetInt ("totalCoins", 0);
		// Read, add and write on PlayerPrefs; for example, 1500 plus 1000 stores 2500.
		PlayerPrefs.SetInt ("totalCoins", tempCoins + quantity);
	}
}
