using UnityEngine;

public class MissionOrganizer : MonoBehaviour {
	/// <summary>
	/// Index 0 is level 1. GameSceneController activates Levels[level - 1].
	/// </summary>
	public LevelOrganizer[] Levels;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
