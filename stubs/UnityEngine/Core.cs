// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Plain C#, doing what the game's scripts rely on: a scene of objects with tags, active
// state and components, a Transform tree, Instantiate that clones a whole tree, Destroy at the end
// of the frame, and messages sent to private methods by name. The frame itself runs in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}
		public static implicit operator bool (Object o)
		{
			return o != null;
		}
		public override bool Equals (object other)
		{
			return other is Object ? this == (Object)other : other == null && this == null;
		}
		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)Host.Clone (original, null, null);
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Host.Clone (original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame, t seconds of game time from now.</summary>
		public static void Destroy (Object obj, float t = 0)
		{
			if ((object)obj != null) {
				Host.ScheduleDestroy (obj, t);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		/// <summary>False for a prefab: it stays out of the frame loop and the physics.</summary>
		internal bool inScene = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.AttachTo (this);
			components.Add (transform);
			Host.Track (this);
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get {
				return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
			}
		}
		[Obsolete ("use activeInHierarchy")]
		public bool active { get { return activeInHierarchy; } }

		/// <summary>Activating calls Awake (the first time) and OnEnable on the components that become live.</summary>
		public void SetActive (bool value)
		{
			if (activeSelfValue == value) {
				return;
			}
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy) {
				Host.Activated (this);
			} else if (was && !activeInHierarchy) {
				Host.Deactivated (this);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default (T);
		}
		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.AttachTo (this);
			components.Add (c);
			Host.Added (c);
			return c;
		}
		public override string ToString ()
		{
			return name;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void AttachTo (GameObject go)
		{
			owner = go;
		}
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine now up to its first yield, then on from the frame loop.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartCoroutine (this, routine);
		}
		/// <summary>Calls the method named, private or not, after delay seconds of game time.</summary>
		public void Invoke (string methodName, float delay)
		{
			Host.Invoke (this, methodName, delay);
		}
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitingOn;
		internal double resumeAt;
		internal long frame;
		internal bool done;
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentValue; }
			set { SetParent (value); }
		}
		/// <summary>Keeps the world position, rotation and scale, as Unity does by default.</summary>
		public void SetParent (Transform newParent)
		{
			SetParent (newParent, true);
		}
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			if (parentValue != null) {
				parentValue.children.Remove (this);
			}
			parentValue = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
			if (worldPositionStays) {
				Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3 (s.x / ps.x, s.y / ps.y, s.z / ps.z);
				rotation = r;
				position = p;
			}
		}
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount ()
		{
			return children.Count;
		}
		public Transform GetChild (int index)
		{
			return children [index];
		}
		/// <summary>A direct child by name, or a path of names separated by '/'.</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}
		public Transform FindChild (string path)
		{
			return Find (path);
		}
		public IEnumerator GetEnumerator ()
		{
			return new List<Transform> (children).GetEnumerator ();
		}

		public Vector3 lossyScale {
			get { return parentValue == null ? localScale : Vector3.Scale (parentValue.lossyScale, localScale); }
		}
		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse (parentValue.rotation) * value; }
		}
		public Vector3 position {
			get {
				if (parentValue == null) {
					return localPosition;
				}
				return parentValue.position + parentValue.rotation * Vector3.Scale (parentValue.lossyScale, localPosition);
			}
			set {
				if (parentValue == null) {
					localPosition = value;
					return;
				}
				Vector3 v = Quaternion.Inverse (parentValue.rotation) * (value - parentValue.position);
				Vector3 s = parentValue.lossyScale;
				localPosition = new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}
		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}
		public void Translate (float x, float y, float z)
		{
			Translate (new Vector3 (x, y, z));
		}
		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers);
		}
		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
