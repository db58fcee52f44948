// Stand-in for Unity's player loop, driven by the host program: it tracks the scene, runs one frame
// at a time on game time (a fixed step of 0.02 s times Time.timeScale), and holds the calls a host
// needs (reset, keys, prefabs, Resources registrations).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<double, Action>> invokes = new List<KeyValuePair<double, Action>> ();
		static readonly List<KeyValuePair<double, Object>> destroys = new List<KeyValuePair<double, Object>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static double time;
		static long frame;
		static bool building = true;

		/// <summary>Empties the scene and restarts time, keys, prefs and Random from the seed.</summary>
		public static void Reset (int seed)
		{
			scene.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			resources.Clear ();
			Physics.Reset ();
			Input.Clear ();
			PlayerPrefs.DeleteAll ();
			Random.rng = new System.Random (seed);
			time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			building = true;
		}
		/// <summary>Takes the tree out of the scene: a template for Instantiate, as a prefab asset is.</summary>
		public static GameObject Prefab (GameObject root)
		{
			foreach (GameObject g in Tree (root)) {
				g.inScene = false;
				scene.Remove (g);
			}
			return root;
		}
		/// <summary>Makes obj what Resources.Load(path) returns.</summary>
		public static void Register (string path, Object obj)
		{
			resources [path] = obj;
		}
		public static void Hold (KeyCode key)
		{
			Input.held.Add (key);
		}
		public static void Release (KeyCode key)
		{
			Input.held.Remove (key);
		}
		public static IEnumerable<GameObject> Scene { get { return scene.FindAll (g => !g.destroyed); } }

		/// <summary>
		/// One frame: Awake for what the host built, Start, FixedUpdate, physics, Update, coroutines
		/// and Invoke calls that are due, LateUpdate, then the destroys that are due.
		/// </summary>
		public static void Frame ()
		{
			if (building) {
				building = false;
				foreach (GameObject g in scene.ToArray ()) {
					if (g.transform.parent == null && g.activeInHierarchy) {
						Activated (g);
					}
				}
			}
			frame++;
			// deltaTime is always Step times timeScale (0.01 at a timeScale of 0.5), and
			// FixedUpdate runs exactly once per frame, whereas Unity's frame delta follows real
			// time and Unity may call FixedUpdate zero or several times in one frame.
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			Input.BeginFrame ();
			foreach (MonoBehaviour b in Live ()) {
				if (!b.started && Runs (b)) {
					b.started = true;
					Send (b, "Start");
				}
			}
			Call ("FixedUpdate");
			Physics.Simulate (scene, Time.deltaTime);
			Resume (w => w is WaitForFixedUpdate);
			Call ("Update");
			foreach (var inv in invokes.FindAll (i => i.Key <= time + 1e-6)) {
				invokes.Remove (inv);
				inv.Value ();
			}
			// A coroutine that yields another Coroutine resumes on the next frame here, whereas
			// Unity waits until that inner routine has finished.
			Resume (w => !(w is WaitForFixedUpdate));
			Call ("LateUpdate");
			foreach (var d in destroys.FindAll (d => d.Key <= time + 1e-6)) {
				destroys.Remove (d);
				DestroyNow (d.Value);
			}
		}
		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++) {
				Frame ();
			}
		}

		static bool Runs (MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}
		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject g in scene.ToArray ()) {
				if (!g.destroyed && g.activeInHierarchy) {
					foreach (Component c in g.components.ToArray ()) {
						if (c is MonoBehaviour) {
							list.Add ((MonoBehaviour)c);
						}
					}
				}
			}
			return list;
		}
		static void Call (string message)
		{
			foreach (MonoBehaviour b in Live ()) {
				if (b.started && Runs (b)) {
					Send (b, message);
				}
			}
		}

		static MethodInfo Method (Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType) {
					foreach (MethodInfo c in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (c.Name == name && c.GetParameters ().Length == args) {
							m = c;
						}
					}
				}
				methods [key] = m;
			}
			return m;
		}
		/// <summary>Calls the method by name on one component, private or not; a returned IEnumerator runs as a coroutine.</summary>
		internal static void Send (Component c, string name, params object[] args)
		{
			MethodInfo m = Method (c.GetType (), name, args.Length);
			if (m == null || c.destroyed) {
				return;
			}
			object result;
			try {
				result = m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			if (result is IEnumerator && c is MonoBehaviour) {
				StartCoroutine ((MonoBehaviour)c, (IEnumerator)result);
			}
		}
		/// <summary>Sends the message to every component of the object, as a physics message is.</summary>
		internal static void SendAll (GameObject g, string name, object arg)
		{
			foreach (Component c in g.components.ToArray ()) {
				// Methods are matched by exact parameter count, so a physics handler declared
				// without its collision argument is never called here, although Unity calls it
				// either way.
				Send (c, name, arg);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			coroutines.Add (co);
			Advance (co);
			return co;
		}
		static void Advance (Coroutine co)
		{
			if (!co.routine.MoveNext ()) {
				co.done = true;
				coroutines.Remove (co);
				return;
			}
			co.waitingOn = co.routine.Current;
			WaitForSeconds w = co.waitingOn as WaitForSeconds;
			co.resumeAt = time + (w != null ? w.seconds : 0);
			co.frame = frame;
		}
		static void Resume (Predicate<object> kind)
		{
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done || !coroutines.Contains (co)) {
					continue;
				}
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) {
					coroutines.Remove (co);
					continue;
				}
				if (kind (co.waitingOn) && co.frame < frame && co.resumeAt <= time + 1e-6) {
					Advance (co);
				}
			}
		}

		internal static void Invoke (MonoBehaviour b, string name, float delay)
		{
			invokes.Add (new KeyValuePair<double, Action> (time + delay, () => {
				if (!b.destroyed) {
					Send (b, name);
				}
			}));
		}

		internal static void Track (GameObject g)
		{
			scene.Add (g);
		}
		internal static void Added (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !building && c.gameObject.inScene && c.gameObject.activeInHierarchy) {
				b.awoken = true;
				Send (b, "Awake");
				Send (b, "OnEnable");
			}
		}
		static IEnumerable<GameObject> Tree (GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray ()) {
				foreach (GameObject g in Tree (child.gameObject)) {
					yield return g;
				}
			}
		}
		internal static void Activated (GameObject root)
		{
			if (building || !root.inScene) {
				return;
			}
			foreach (GameObject g in Tree (root)) {
				if (!g.activeInHierarchy) {
					continue;
				}
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) {
						continue;
					}
					if (!b.awoken) {
						b.awoken = true;
						Send (b, "Awake");
					}
					if (b.enabled) {
						Send (b, "OnEnable");
					}
				}
			}
		}
		/// <summary>Stops the coroutines of what went inactive, as Unity does.</summary>
		internal static void Deactivated (GameObject root)
		{
			// Only the coroutines stop: nothing here or in DestroyNow sends OnDisable, which Unity
			// sends to enabled scripts that go inactive or are destroyed.
			coroutines.RemoveAll (co => !co.owner.gameObject.activeInHierarchy);
		}

		internal static void ScheduleDestroy (Object obj, float t)
		{
			destroys.Add (new KeyValuePair<double, Object> (time + t, obj));
		}
		static void DestroyNow (Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			GameObject root = obj as GameObject;
			if (root == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				Send (c, "OnDestroy");
				return;
			}
			List<GameObject> tree = new List<GameObject> (Tree (root));
			if (root.transform.parent != null) {
				root.transform.parent.children.Remove (root.transform);
			}
			foreach (GameObject g in tree) {
				g.destroyed = true;
				scene.Remove (g);
				foreach (Component c in g.components.ToArray ()) {
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) {
						Send (c, "OnDestroy");
					}
					c.destroyed = true;
				}
			}
			coroutines.RemoveAll (co => co.owner.destroyed);
		}

		/// <summary>
		/// Clones the whole tree of a GameObject (or of a component's object): the clone is named
		/// "name(Clone)", public and [SerializeField] fields are copied (lists as new lists), and
		/// references into the original tree point at the clone's own parts. Private fields start
		/// fresh. Live components then get Awake and OnEnable.
		/// </summary>
		internal static Object Clone (Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree (source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
			}
			if (rotation.HasValue) {
				copy.transform.rotation = rotation.Value;
			}
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields (pair.Key, pair.Value, map);
				}
			}
			if (copy.activeInHierarchy) {
				Activated (copy);
			}
			return map [original];
		}
		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject (source.name);
			map [source] = g;
			map [source.transform] = g.transform;
			g.tag = source.tag;
			g.activeSelfValue = source.activeSelfValue;
			if (parent != null) {
				g.transform.SetParent (parent, false);
			}
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					Component n = (Component)Activator.CreateInstance (c.GetType (), true);
					n.AttachTo (g);
					g.components.Add (n);
					map [c] = n;
				}
			}
			foreach (Transform child in source.transform.children) {
				CloneTree (child.gameObject, g.transform, map);
			}
			return g;
		}
		static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof(Component) && t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsPublic || f.IsDefined (typeof(SerializeField), false)) {
						f.SetValue (to, Remap (f.GetValue (from), map));
					}
				}
			}
		}
		static object Remap (object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) {
				Object mapped;
				return map.TryGetValue (o, out mapped) ? mapped : o;
			}
			IList list = value as IList;
			// Arrays are not generic types, so an array field stays shared with the original, as
			// does any other class instance, whereas Unity's Instantiate gives the clone its own
			// copies of serialized arrays and serializable classes.
			if (list != null && value.GetType ().IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					copy.Add (Remap (item, map));
				}
				return copy;
			}
			return value;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
