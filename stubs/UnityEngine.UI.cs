// Stand-in for Unity's UI components (UnityEngine.UI): plain values that a host can read.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
