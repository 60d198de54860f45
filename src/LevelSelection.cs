/*
 * Level-select menu: hides lock images for unlocked levels and stores the chosen level in a static
 * field that the GamePlay scene reads after loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public Image[] LevelsLockedImg;
	private int MaxLevel = 10;
	public static int currenSelectedLevel = 0; 

	public GameObject playBtn;
	public GameObject loadingPanel;
	public GameObject storePanel;
	public static bool isCreated;


    void Awake()
	{
    }
	void Start(){
		int totalLevel = PlayerPrefs.GetInt ("CurLevel", 0);
		// Hides the first "CurLevel" lock images, capped at the array length; for example, 3 hides
		// indices 0 to 2, and a missing key hides none.
		for (int i = 0; i <= totalLevel-1 && i < LevelsLockedImg.Length; i++) {
			LevelsLockedImg [i].gameObject.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
    public void SelectedLevel(int curLevel)
    {
        // Set before loading so that GameSceneController and PopUpHandler see it in the new scene.
        currenSelectedLevel = curLevel;
        startGame();
        print("loading level: "+currenSelectedLevel);
		Singleton<GameController>.Instance.soundController.playSound(0);
    }
	public void startGame(){
		SceneManager.LoadSceneAsync("GamePlay");
		loadingPanel.SetActive (true);
		ConsoliAds.Instance.ShowAd (0);
		ConsoliAds.Instance.HideBanner ();
	}

	public void ExitPressed(){
		storePanel.SetActive (true);
		gameObject.SetActive (false);
		Singleton<GameController>.Instance.soundController.playSound(0);
	}
}
