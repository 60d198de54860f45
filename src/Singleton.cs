using UnityEngine;

/// <summary>
/// Gives the live object of type T, for example Singleton<GameController>.Instance.
/// </summary>
public class Singleton<T> where T : Object
{
	public static T Instance
	{
		get { return Object.FindObjectOfType<T> (); }
	}
}
