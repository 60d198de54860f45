using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts a fresh game from the Startup scene with the host's build list, and reads what it prints.
/// </summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		if (Engine.buildList.Count == 0) {
			Scenes.Register ();
		}
		Engine.Reset ();
		LevelSelection.currenSelectedLevel = 0;
		Console.SetOut (output);
		Engine.Load ("Startup");
		Engine.Frame ();
	}

	protected string Printed { get { return output.ToString (); } }

	protected static T Find<T> () where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static void Wait (float seconds)
	{
		Engine.Run (seconds);
	}

	/// <summary>
	/// A button's click: what it prints is kept apart, it plays the click sound, then one frame runs.
	/// </summary>
	protected void Press (Action button)
	{
		output.GetStringBuilder ().Clear ();
		button ();
		Assert.Contains ("sound: click", Printed);
		Engine.Frame ();
	}

	protected static string Scene { get { return Engine.buildList [Application.loadedLevel].name; } }

	protected MainMenuUIControler MainMenu ()
	{
		Wait (1.1f);
		return Find<MainMenuUIControler> ();
	}

	protected StoreUIController Store ()
	{
		MainMenuUIControler menu = MainMenu ();
		Press (() => menu.ButtonClick ("play"));
		return menu.storeUi;
	}

	protected GameSceneController PlayLevel (int level, int car)
	{
		PlayerPrefs.SetInt ("curCar", car);
		LevelSelection levels = MainMenu ().levelSelection;
		Press (() => levels.SelectedLevel (level));
		return Find<GameSceneController> ();
	}

	protected static Rigidbody Car { get { return Find<RCC_CarControllerV3> ().gameObject.GetComponent<Rigidbody> (); } }
}
