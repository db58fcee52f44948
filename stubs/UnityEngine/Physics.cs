// Stand-in for Unity's physics, kept plain: colliders are boxes or spheres along the world axes,
// sized by the scene, and ignore rotation and scale. 3D colliders meet only 3D ones and 2D only 2D.
// Of this top-down game's 2D colliders, a box lies on the ground plane (its size is x by z, any
// height), and an edge has no area here, so it meets nothing. A pair is checked where at least one
// side has a Rigidbody (on its object or a parent) and the two sides don't share it. Each fixed step
// a Rigidbody moves by its velocity, unless the step would make its solid colliders overlap a solid
// collider they did not overlap before: then it stays put. Overlapping pairs then get
// OnTriggerEnter/Stay/Exit where either side is a trigger, otherwise OnCollisionEnter (and the 2D
// forms), sent to the components of both colliders' objects.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual bool Is2D { get { return false; } }
		/// <summary>The world box this collider fills when its object stands at origin; null for none.</summary>
		internal virtual Bounds? Box (Vector3 origin)
		{
			return null;
		}
		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody> ();
					if (rb != null) {
						return rb;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Bounds? Box (Vector3 origin)
		{
			return new Bounds (origin + center, size);
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Bounds? Box (Vector3 origin)
		{
			return new Bounds (origin + center, Vector3.one * radius * 2);
		}
	}

	public class Collider2D : Collider
	{
		internal override bool Is2D { get { return true; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		internal override Bounds? Box (Vector3 origin)
		{
			return new Bounds (origin + center, new Vector3 (size.x, 1e9f, size.y));
		}
	}

	public class EdgeCollider2D : Collider2D
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collision2D : Collision
	{
	}

	public static class Physics
	{
		internal static readonly Dictionary<long, bool> contacts = new Dictionary<long, bool> ();
		static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]> ();
		static readonly Dictionary<Collider, int> ids = new Dictionary<Collider, int> (ReferenceEqualityComparer.Instance);

		static bool Overlap (Collider a, Bounds? ba, Collider b, Bounds? bb)
		{
			if (ba == null || bb == null) {
				return false;
			}
			if (a is SphereCollider && b is SphereCollider) {
				return Vector3.Distance (ba.Value.center, bb.Value.center) < ((SphereCollider)a).radius + ((SphereCollider)b).radius;
			}
			if (a is SphereCollider || b is SphereCollider) {
				Bounds sphere = a is SphereCollider ? ba.Value : bb.Value, box = a is SphereCollider ? bb.Value : ba.Value;
				Vector3 c = sphere.center, min = box.center - box.extents, max = box.center + box.extents;
				Vector3 nearest = new Vector3 (Mathf.Clamp (c.x, min.x, max.x), Mathf.Clamp (c.y, min.y, max.y), Mathf.Clamp (c.z, min.z, max.z));
				return Vector3.Distance (nearest, c) < sphere.extents.x;
			}
			Vector3 d = ba.Value.center - bb.Value.center, s = (ba.Value.size + bb.Value.size) / 2;
			return System.Math.Abs (d.x) < s.x && System.Math.Abs (d.y) < s.y && System.Math.Abs (d.z) < s.z;
		}

		sealed class Body
		{
			public Collider collider;
			public Rigidbody rigidbody;
			public Bounds? box;
		}
		static List<Body> Live (List<GameObject> scene)
		{
			List<Body> list = new List<Body> ();
			foreach (GameObject g in scene) {
				if (!g.destroyed && g.inScene && g.activeInHierarchy) {
					foreach (Component c in g.components) {
						Collider col = c as Collider;
						if (col != null && col.enabled) {
							list.Add (new Body { collider = col, rigidbody = col.attachedRigidbody, box = col.Box (col.transform.position) });
						}
					}
				}
			}
			return list;
		}
		static bool Solid (Collider a, Collider b)
		{
			return !a.Is2D && !b.Is2D && !a.isTrigger && !b.isTrigger;
		}

		internal static void Simulate (List<GameObject> scene, float dt)
		{
			List<Body> live = Live (scene);
			foreach (GameObject g in scene.ToArray ()) {
				Rigidbody rb = g.GetComponent<Rigidbody> ();
				if (rb == null || g.destroyed || !g.inScene || !g.activeInHierarchy || rb.velocity == Vector3.zero) {
					continue;
				}
				Vector3 step = rb.velocity * dt;
				bool blocked = false;
				foreach (Body mine in live) {
					if (mine.rigidbody != rb || mine.collider.isTrigger || mine.collider.Is2D) {
						continue;
					}
					Bounds? moved = mine.collider.Box (mine.collider.transform.position + step);
					foreach (Body other in live) {
						if (other.rigidbody != rb && Solid (mine.collider, other.collider) && Overlap (mine.collider, moved, other.collider, other.box) && !Overlap (mine.collider, mine.box, other.collider, other.box)) {
							blocked = true;
						}
					}
				}
				if (!blocked) {
					g.transform.position = g.transform.position + step;
				}
			}
			live = Live (scene);
			List<Body> moving = live.FindAll (b => b.rigidbody != null);
			Dictionary<long, bool> now = new Dictionary<long, bool> ();
			foreach (Body a in moving) {
				foreach (Body b in live) {
					if (a.rigidbody == b.rigidbody || a.collider.Is2D != b.collider.Is2D || !Overlap (a.collider, a.box, b.collider, b.box)) {
						continue;
					}
					long key = Key (a.collider, b.collider);
					now [key] = a.collider.isTrigger || b.collider.isTrigger;
					pairs [key] = new[] { a.collider, b.collider };
				}
			}
			foreach (var contact in now) {
				Collider[] pair = pairs [contact.Key];
				string d2 = pair [0].Is2D ? "2D" : "";
				bool had;
				bool known = contacts.TryGetValue (contact.Key, out had) && had == contact.Value;
				if (contact.Value) {
					Both (pair, (known ? "OnTriggerStay" : "OnTriggerEnter") + d2, false);
				} else if (!known) {
					Both (pair, "OnCollisionEnter" + d2, true);
				}
			}
			foreach (var contact in contacts) {
				bool still;
				if (contact.Value && (!now.TryGetValue (contact.Key, out still) || !still)) {
					Collider[] pair = pairs [contact.Key];
					Both (pair, "OnTriggerExit" + (pair [0].Is2D ? "2D" : ""), false);
				}
				if (!now.ContainsKey (contact.Key)) {
					pairs.Remove (contact.Key);
				}
			}
			contacts.Clear ();
			foreach (var contact in now) {
				contacts [contact.Key] = contact.Value;
			}
		}
		internal static void Reset ()
		{
			contacts.Clear ();
			pairs.Clear ();
			ids.Clear ();
		}
		static long Key (Collider a, Collider b)
		{
			long x = Id (a), y = Id (b);
			return x < y ? x << 32 | y : y << 32 | x;
		}
		static int Id (Collider c)
		{
			int id;
			if (!ids.TryGetValue (c, out id)) {
				id = ids.Count + 1;
				ids [c] = id;
			}
			return id;
		}
		static void Both (Collider[] pair, string message, bool collision)
		{
			for (int side = 0; side < 2; side++) {
				Collider self = pair [side], other = pair [1 - side];
				if (self.destroyed || self.gameObject.destroyed) {
					continue;
				}
				object arg = other;
				if (collision) {
					arg = other.Is2D ? new Collision2D { collider = other } : new Collision { collider = other };
				}
				Host.SendAll (self.gameObject, message, arg);
			}
		}
	}
}
