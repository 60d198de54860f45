/*
 * Fills a shared pop-up with a heading and text chosen by CurrentPopUp, pausing the game with
 * Time.timeScale 0 until OkPressed restores it to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpHandler : MonoBehaviour
{
	public PopUpType CurrentPopUp;
	public string[] LevelDescription;
	public string[] LevelComplete;
	public string[] LevelFailed;
	public string[] GenerateWave;
	public Text DescriptionTxt;
	public Text headingTxt;
	private UIController uicontroller;
	// Use this for initialization
	void Start ()
	{
		uicontroller = FindObjectOfType<UIController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void showDescription(){
		// Descriptions are indexed by level minus one, so currenSelectedLevel must be 1 or more
		// and within LevelDescription.
		if(CurrentPopUp == PopUpType.LevelDescription){
			headingTxt.text = "Level Objective";
			DescriptionTxt.text = LevelDescription [LevelSelection.currenSelectedLevel - 1];
			Time.timeScale = 0;
		} else if(CurrentPopUp == PopUpType.LevelComplete){
			headingTxt.text = "Level Completed!!";
			// Random.Range with ints excludes the upper bound, so any index in the array can come
			// up; an empty array makes index 0 fail.
			DescriptionTxt.text = LevelComplete [Random.Range (0, LevelComplete.Length)];
			Time.timeScale = 0;
		} else if(CurrentPopUp == PopUpType.LevelFailed){
			headingTxt.text = "Level Failed!!";
			DescriptionTxt.text = LevelFailed [Random.Range (0, LevelFailed.Length)];
			Time.timeScale = 0;
		} else if (CurrentPopUp == PopUpType.GenerateWave){
			headingTxt.text = "Hurry Up!";
			DescriptionTxt.text = GenerateWave [Random.Range (0, GenerateWave.Length)];
			Time.timeScale = 0;
		}
	}

	public void OkPressed(){
		popUp.SetActive (false);
		// Restoring timeScale here is what lets gameplay and scaled waits, such as the completion
		// delay, run again.
		Time.timeScale = 1;
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public enum PopUpType{
		LevelDescription,
		LevelComplete,
		LevelFailed,
		GenerateWave
	};

	public GameObject popUp;
}
