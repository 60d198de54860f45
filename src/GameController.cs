using UnityEngine;

/// <summary>
/// Lives through every scene and holds the sounds.
/// </summary>
public class GameController : MonoBehaviour
{
	public SoundController soundController;

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
