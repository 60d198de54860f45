/*
 * Per-level setup: places the player car at playerPos, then on request runs a four-second
 * start-light countdown before hiding the start panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelOrganizer : MonoBehaviour
{
	public GameSceneController _refgameSceneController;
	public RCC_CarControllerV3 player;
	public Transform playerPos;
	public GameObject redLight;
	public GameObject yellowLight;
	public GameObject greenLight;
	public GameObject three;
	public GameObject two;
	public GameObject one;
	public GameObject go;
	public GameObject startPanel;
	void Awake()
	{
		
		_refgameSceneController = FindObjectOfType<GameSceneController> ();
		player = FindObjectOfType<RCC_CarControllerV3> ();
	}
	void Start(){
		player.transform.position = playerPos.transform.position;
	}
	/// <summary>
	/// Called from GameSceneController.Start; the coroutine runs on this object, so it stops if the
	/// level is deactivated.
	/// </summary>
	public void startingLevelCounting()
	{
		StartCoroutine (startLevelCounting ());
	}
	IEnumerator startLevelCounting()
	{
		// Each step lasts one second: red and three give way to yellow and two, then to green and
		// one, then to go, and the panel hides at four seconds.
		yield return new WaitForSeconds (1);
		redLight.SetActive (false);
		three.SetActive (false);
		yellowLight.SetActive (true);
		two.SetActive (true);
		yield return new WaitForSeconds (1);
		yellowLight.SetActive (false);
		two.SetActive (false);
		greenLight.SetActive (true);
		one.SetActive (true);
		yield return new WaitForSeconds (1);
		one.SetActive (false);
		go.SetActive (true);
		yield return new WaitForSeconds (1);
		go.SetActive (false);
		startPanel.SetActive (false);
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

}
