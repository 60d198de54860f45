using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: loads the Startup scene, then takes one command a line, each followed
// by one frame: "Type.method [argument]" presses a button, "wait SECONDS" runs frames, "show"
// prints the screen.
Scenes.Register ();
Engine.Load ("Startup");
Engine.Frame ();
string line;
while (!Engine.quit && (line = Console.ReadLine ()) != null) {
	string[] words = line.Trim ().Split (' ', 2);
	try {
		if (words [0] == "wait") {
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
		} else if (words [0] == "show") {
			Show ();
		} else if (words [0] != "") {
			Press (words [0], words.Length > 1 ? words [1] : null);
		}
		Engine.Frame ();
	} catch (Exception e) {
		Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
	}
}

/// <summary>
/// Calls the public method on the active component of that type, as a button's click would.
/// </summary>
static void Press (string command, string argument)
{
	string[] call = command.Split ('.');
	MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == call [0]);
	MethodInfo method = call.Length == 2 ? target?.GetType ().GetMethod (call [1]) : null;
	if (method == null) {
		Console.WriteLine ("no active " + command);
		return;
	}
	method.Invoke (target, method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType)).ToArray ());
}

static void Show ()
{
	Console.WriteLine ("scene " + Engine.buildList [Application.loadedLevel].name + ", time scale " + Time.timeScale);
	foreach (GameObject o in Engine.objects.Where (Scenes.Visible)) {
		Console.WriteLine ("  " + o.name + (o.GetComponent<Text> () is Text text ? ": " + text.text
			: o.GetComponent<Slider> () is Slider slider ? ": " + slider.value
			: o.GetComponent<Button> () is Button button ? (button.interactable ? ": can be pressed" : ": disabled")
			: o.GetComponent<Rigidbody> () is Rigidbody body ? " at " + o.transform.position + (body.isKinematic ? ", held" : ", free")
			: ""));
	}
}
