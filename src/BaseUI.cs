/*
 * Scene-navigation button handlers: each one loads a scene or unpauses, then plays sound 0 through
 * the shared GameController singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BaseUI : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Main()
	{
		SceneManager.LoadScene ("MainMenu");
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public void Restart()
	{
		// Reloads whichever scene is loaded now, using its build index.
		Application.LoadLevel (Application.loadedLevel);
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
	public void Resume()
	{
		// This only undoes a Time.timeScale pause; it hides no panel.
		Time.timeScale = 1;
		Singleton<GameController>.Instance.soundController.playSound (0);
	}

	public void Next()
	{
		SceneManager.LoadScene ("GamePlay");
		Singleton<GameController>.Instance.soundController.playSound (0);
	}
}
