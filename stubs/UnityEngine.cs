// Stand-in for the Unity engine (UnityEngine): plain objects, components, scene loads, frames,
// coroutines and saved data, enough for the game's scripts to run. No hierarchy, physics,
// rendering or input; what the engine would show or play goes to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object exists)
		{
			return exists != null;
		}

		/// <summary>
		/// Finds only components of active objects, kept ones included.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Activating runs Awake the first time and OnEnable every time, at once.
		/// </summary>
		public void SetActive (bool value)
		{
			bool wasActive = activeSelf;
			activeSelf = value;
			if (value && !wasActive) {
				Enable ();
			}
		}

		internal void Enable ()
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				if (!behaviour.awake) {
					behaviour.awake = true;
					behaviour.Call ("Awake");
				}
				behaviour.Call ("OnEnable");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;
		readonly Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float> ();

		internal void Call (string method)
		{
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}

		/// <summary>
		/// Runs the routine up to its first yield now; the rest follows frame by frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Step (routine);
		}

		void Step (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				routines [routine] = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
			} else {
				routines.Remove (routine);
			}
		}

		/// <summary>
		/// Counts scaled time, so waits stall while Time.timeScale is 0; a wait of 0 is one frame.
		/// </summary>
		internal void Tick (float scaledTime)
		{
			foreach (IEnumerator routine in routines.Keys.ToList ()) {
				if ((routines [routine] -= scaledTime) <= 0) {
					Step (routine);
				}
			}
		}

		public void Invoke (string methodName, float time)
		{
			StartCoroutine (Invoked (methodName, time));
		}

		IEnumerator Invoked (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("sound: " + clip.name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Saved data, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return saved.TryGetValue (key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			saved [key] = value;
		}

		public static string GetString (string key)
		{
			return saved.TryGetValue (key, out object value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value)
		{
			saved [key] = value;
		}
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.game";
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		public static void LoadLevel (string name)
		{
			Engine.Load (name);
		}

		public static void LoadLevel (int index)
		{
			Engine.Load (index);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's own part, for the host: the build list, scene loads and frames.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly List<(string name, Action build)> buildList = new List<(string name, Action build)> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static int loadedLevel;
		public static bool quit;
		static int pending = -1;

		/// <summary>
		/// The load happens at the start of the next frame.
		/// </summary>
		public static void Load (string name)
		{
			int index = buildList.FindIndex (scene => scene.name == name);
			if (index < 0) {
				Debug.Log ("Scene '" + name + "' is not in the build list");
			} else {
				Load (index);
			}
		}

		public static void Load (int index)
		{
			pending = index;
		}

		public static void Run (float seconds)
		{
			for (int frame = 0; frame < Math.Round (seconds / frameTime); frame++) {
				Frame ();
			}
		}

		/// <summary>
		/// Loads a pending scene (dropping all objects not kept, then Awake and OnEnable on the new
		/// active ones), runs Start once before a component's first Update, then Update and the
		/// coroutines of active components.
		/// </summary>
		public static void Frame ()
		{
			if (pending >= 0) {
				loadedLevel = pending;
				pending = -1;
				objects.RemoveAll (o => !o.kept);
				int first = objects.Count;
				buildList [loadedLevel].build ();
				foreach (GameObject o in objects.Skip (first).Where (o => o.activeSelf).ToList ()) {
					o.Enable ();
				}
			}
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf)) {
				behaviour.Call ("Update");
				behaviour.Tick (frameTime * Time.timeScale);
			}
		}

		/// <summary>
		/// A fresh game: every object dropped, saved data cleared, time running, ads ready.
		/// </summary>
		public static void Reset ()
		{
			objects.Clear ();
			PlayerPrefs.saved.Clear ();
			Time.timeScale = 1;
			pending = -1;
			quit = false;
			Advertisements.Advertisement.ready = true;
			Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
		}
	}
}
