// Stand-in for Unity's UI, analytics, scene and ads namespaces: the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	/// <summary>value stays within 0 and maxValue.</summary>
	public class Slider : Behaviour
	{
		public float maxValue = 1;
		float current;
		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, 0, maxValue); }
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>Prints the event and its data.</summary>
		public static void CustomEvent (string eventName, IDictionary<string, object> eventData)
		{
			List<string> parts = new List<string> ();
			foreach (var pair in eventData) {
				parts.Add (pair.Key + "=" + pair.Value);
			}
			Debug.Log ("[analytics] " + eventName + " " + string.Join (", ", parts));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by the scripts' usings only; one scene here.</summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Named by a script's using only; no ads here.</summary>
	public static class Advertisement
	{
	}
}
