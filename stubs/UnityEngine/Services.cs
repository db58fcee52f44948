// Stand-in for Unity's services the scripts call: Time, Input, PlayerPrefs, Resources, Debug,
// Application, WWW, the yield instructions, and the plain components Animator, AudioSource, Camera
// and Renderer. Time is game time from Host; keys are held and released by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None,
		A,
		Escape,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow,
	}

	/// <summary>Keys the host holds; down and up are the changes since the last frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> before = new HashSet<KeyCode> (), last = new HashSet<KeyCode> ();
		internal static void Clear ()
		{
			held.Clear ();
			before.Clear ();
			last.Clear ();
		}
		internal static void BeginFrame ()
		{
			before = last;
			last = new HashSet<KeyCode> (held);
		}
		public static bool GetKey (KeyCode key)
		{
			return last.Contains (key);
		}
		public static bool GetKeyDown (KeyCode key)
		{
			return last.Contains (key) && !before.Contains (key);
		}
		public static bool GetKeyUp (KeyCode key)
		{
			return !last.Contains (key) && before.Contains (key);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0)
		{
			int v;
			return ints.TryGetValue (key, out v) ? v : defaultValue;
		}
		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
		public static void Save ()
		{
		}
		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset (string text)
		{
			this.text = text;
		}
		public override string ToString ()
		{
			return text;
		}
	}

	/// <summary>What the host registered under the path, else Resources/path.txt beside the program as a TextAsset.</summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			Object o;
			if (Host.resources.TryGetValue (path, out o)) {
				return o;
			}
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset (File.ReadAllText (file)) { name = Path.GetFileName (path) } : null;
		}
		public static Object Load (string path, Type type)
		{
			Object o = Load (path);
			return type.IsInstanceOfType (o) ? o : null;
		}
		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>No browser here: prints the address it would open.</summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("[open url] " + url);
		}
	}

	/// <summary>A real HTTP GET, made at once so that frames on game time repeat.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (5) };
		public string error { get; private set; }
		public string text { get; private set; }
		public WWW (string url)
		{
			try {
				HttpResponseMessage response = client.GetAsync (url).GetAwaiter ().GetResult ();
				text = response.Content.ReadAsStringAsync ().GetAwaiter ().GetResult ();
				if (!response.IsSuccessStatusCode) {
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
				text = "";
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}

	public class AsyncOperation
	{
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight,
	}

	/// <summary>No animation clips: remembers the values and triggers set, for the host to show.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, int> integers = new Dictionary<string, int> ();
		public readonly List<string> triggers = new List<string> ();
		public void SetInteger (string name, int value)
		{
			integers [name] = value;
		}
		public void SetTrigger (string name)
		{
			triggers.Add (name);
		}
	}

	/// <summary>No sound device: counts the plays.</summary>
	public class AudioSource : Behaviour
	{
		public int plays;
		public void Play ()
		{
			plays++;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		/// <summary>The first live camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Host.Scene) {
					Camera c = g.GetComponent<Camera> ();
					if (c != null && g.tag == "MainCamera" && g.activeInHierarchy) {
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>Set by the scene; bounds is this size around the object's position.</summary>
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
