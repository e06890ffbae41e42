// Stand-in for the Unity engine: colliders, rigidbodies and the overlap test that sends trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
		public Vector3 extents { get { return size * 0.5f; } }
		public bool Intersects(Bounds b)
		{
			Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}

	public class Collider : Component
	{
		bool enabledValue = true;
		public bool isTrigger;
		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; if (!value) Physics.Forget(this); }
		}
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		public Bounds bounds
		{
			get
			{
				// Rotation is left out and each axis is scaled on its own, so a turned collider's
				// box does not widen as Unity's world-space bounds do, and an unevenly scaled
				// sphere becomes a stretched box instead of taking its largest scale.
				Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		/// <summary>
		/// The ray is tested against the bounding box rather than the collider's shape, no normal
		/// is filled in, and an origin inside the box hits at distance 0, where Unity reports no
		/// hit from inside.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Bounds b = bounds;
			float tmin = 0, tmax = distance;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			hitInfo.collider = this;
			hitInfo.distance = tmin;
			hitInfo.point = ray.GetPoint(tmin);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalSize { get { return size; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		protected override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}

	/// <summary>
	/// With no mesh to read, a mesh collider is a unit box around its object in this stub.
	/// </summary>
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic, useGravity = true, freezeRotation;
		public Vector3 velocity;
		bool sleeping;
		public void WakeUp() { sleeping = false; }
		public void Sleep() { sleeping = true; }
		public bool IsSleeping() { return sleeping; }
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Forget(Collider c) { contacts.RemoveWhere(p => p.Key == c || p.Value == c || p.Key.destroyed || p.Value.destroyed); }

		static bool Live(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.isPrefab; }

		// Tests every pair of live colliders by their bounds; where at least one has a rigidbody,
		// sends OnTriggerEnter/Stay/Exit (a trigger among them) or OnCollisionEnter to both objects.
		internal static void Step()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.ActiveObjects())
				foreach (Component c in go.components) if (c is Collider && Live((Collider)c)) all.Add((Collider)c);
			Bounds[] b = all.Select(c => c.bounds).ToArray();
			Rigidbody[] r = all.Select(c => c.attachedRigidbody).ToArray();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					if (r[i] == null && r[j] == null) continue;
					if (r[i] != null && r[i] == r[j]) continue;
					if (!b[i].Intersects(b[j])) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(all[i], all[j]);
					now.Add(pair);
					if (!contacts.Contains(pair) && !contacts.Contains(new KeyValuePair<Collider, Collider>(all[j], all[i]))) entered.Add(pair);
				}
			List<KeyValuePair<Collider, Collider>> exited = contacts.Where(p => !now.Contains(p) && !now.Contains(new KeyValuePair<Collider, Collider>(p.Value, p.Key))).ToList();
			HashSet<KeyValuePair<Collider, Collider>> stayed = new HashSet<KeyValuePair<Collider, Collider>>(now.Except(entered));
			contacts = now;
			foreach (KeyValuePair<Collider, Collider> p in entered) Notify(p, "Enter");
			foreach (KeyValuePair<Collider, Collider> p in stayed) Notify(p, "Stay");
			foreach (KeyValuePair<Collider, Collider> p in exited) if (Live(p.Key) && Live(p.Value)) Notify(p, "Exit");
		}

		static void Notify(KeyValuePair<Collider, Collider> p, string phase)
		{
			Collider a = p.Key, b = p.Value;
			if (a.isTrigger || b.isTrigger)
			{
				Deliver(a, "OnTrigger" + phase, b);
				if (Live(a) && Live(b)) Deliver(b, "OnTrigger" + phase, a);
			}
			else if (phase != "Exit")
			{
				Deliver(a, "OnCollision" + phase, new Collision { collider = b });
				if (Live(a) && Live(b)) Deliver(b, "OnCollision" + phase, new Collision { collider = a });
			}
		}

		// to the collider's object, and to its rigidbody's object where that is another one
		static void Deliver(Collider to, string message, object arg)
		{
			if (!Live(to)) return;
			Engine.Send(to.gameObject, message, arg);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject && rb.gameObject.activeInHierarchy) Engine.Send(rb.gameObject, message, arg);
		}
	}
}
