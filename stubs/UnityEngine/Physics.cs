// Stand-in for Unity's Physics (engine not available): axis-aligned boxes from each collider's transform, a layer
// collision matrix, Raycast and OverlapSphere, and Step (run by the frame loop after FixedUpdate): it moves the
// rigidbodies, then sends OnTriggerEnter/OnTriggerExit(Collider) for collider pairs of which one is a trigger, and
// OnCollisionEnter(Collision) for solid pairs of which one has a moving Rigidbody, once per pair, to the scripts
// of both objects. Colliders under the same body (Rigidbody or CharacterController, else the object) don't meet.
// A pair that ends because one side was switched off, deactivated or destroyed ends without a message.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		static readonly bool[,] s_Ignore = new bool[32, 32];
		static readonly Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();

		class Contact
		{
			public Collider a, b;
			public bool trigger, seen;
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { s_Ignore[layer1, layer2] = s_Ignore[layer2, layer1] = ignore; }
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return s_Ignore[layer1, layer2]; }
		static bool Ignored(int layer1, int layer2) { return s_Ignore[layer1 & 31, layer2 & 31]; }

		// ---- queries ----

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float tmin = 0, tmax = best;
				int hitAxis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(dir[i]) < 1e-8f) { miss = origin[i] < b.min[i] || origin[i] > b.max[i]; continue; }
					float t1 = (b.min[i] - origin[i]) / dir[i], t2 = (b.max[i] - origin[i]) / dir[i];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > tmin) { tmin = t1; hitAxis = i; }
					tmax = Math.Min(tmax, t2);
					miss = tmin > tmax;
				}
				// A ray starting inside a collider doesn't hit it, as in the engine.
				if (miss || hitAxis < 0) continue;
				best = tmin;
				hitInfo = new RaycastHit(c, origin + dir * tmin);
				found = true;
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in LiveColliders())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius) list.Add(c);
			return list.ToArray();
		}

		// ---- the step ----

		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Collider> colliders = LiveColliders();
			foreach (GameObject go in Host.s_Objects.ToArray())
				if (go.Live)
					foreach (Component c in go.m_Components.ToArray())
						if (c is Rigidbody rb && !rb.m_Destroyed && !rb.isKinematic) rb.Integrate(dt);

			int n = colliders.Count;
			Bounds[] bounds = new Bounds[n];
			GameObject[] bodies = new GameObject[n];
			for (int i = 0; i < n; i++) { bounds[i] = colliders[i].bounds; bodies[i] = Body(colliders[i]); }
			int[] order = new int[n];
			for (int i = 0; i < n; i++) order[i] = i;
			Array.Sort(order, (p, q) => bounds[p].min.x.CompareTo(bounds[q].min.x));

			List<Contact> entered = new List<Contact>();
			for (int i = 0; i < n; i++)
			{
				int p = order[i];
				for (int j = i + 1; j < n; j++)
				{
					int q = order[j];
					if (bounds[q].min.x >= bounds[p].max.x) break;
					Collider a = colliders[p], b = colliders[q];
					if (bodies[p] == bodies[q] || Ignored(a.gameObject.layer, b.gameObject.layer) || !Overlap(bounds[p], bounds[q])) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Moving(a) && !Moving(b)) continue;
					if (a.GetInstanceID() > b.GetInstanceID()) { Collider t = a; a = b; b = t; }
					long key = (long)a.GetInstanceID() << 32 | (uint)b.GetInstanceID();
					Contact ct;
					if (s_Contacts.TryGetValue(key, out ct) && ct.trigger == trigger) { ct.seen = true; continue; }
					ct = new Contact { a = a, b = b, trigger = trigger, seen = true };
					s_Contacts[key] = ct;
					entered.Add(ct);
				}
			}

			List<Contact> exited = new List<Contact>();
			foreach (KeyValuePair<long, Contact> kv in new List<KeyValuePair<long, Contact>>(s_Contacts))
			{
				Contact ct = kv.Value;
				if (ct.seen) { ct.seen = false; continue; }
				s_Contacts.Remove(kv.Key);
				if (ct.trigger && Valid(ct.a) && Valid(ct.b)) exited.Add(ct);
			}

			foreach (Contact ct in exited) { Tell(ct.a, "OnTriggerExit", ct.b); Tell(ct.b, "OnTriggerExit", ct.a); }
			foreach (Contact ct in entered)
			{
				if (ct.trigger) { Tell(ct.a, "OnTriggerEnter", ct.b); Tell(ct.b, "OnTriggerEnter", ct.a); }
				else
				{
					Tell(ct.a, "OnCollisionEnter", new Collision(ct.b));
					Tell(ct.b, "OnCollisionEnter", new Collision(ct.a));
				}
			}
		}

		// Clears the contacts and the layer matrix (for a fresh start of the engine).
		internal static void Reset()
		{
			s_Contacts.Clear();
			Array.Clear(s_Ignore, 0, s_Ignore.Length);
			gravity = new Vector3(0, -9.81f, 0);
		}

		// The message goes to the collider's object, and to its Rigidbody's object when that is another one.
		static void Tell(Collider c, string message, object arg)
		{
			if (!Valid(c)) return;
			Host.Send(c.gameObject, message, arg);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.gameObject != c.gameObject && rb.gameObject.Live) Host.Send(rb.gameObject, message, arg);
		}

		static bool Valid(Collider c) { return c != null && !c.m_Destroyed && c.enabled && c.gameObject != null && c.gameObject.Live; }
		static bool Moving(Collider c) { Rigidbody rb = c.attachedRigidbody; return rb != null && !rb.isKinematic; }

		static GameObject Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null) return t.gameObject;
			return c.gameObject;
		}

		// Every enabled collider of a live object.
		internal static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Host.s_Objects)
				if (go.Live)
					foreach (Component c in go.m_Components)
						if (c is Collider col && !col.m_Destroyed && col.enabled) list.Add(col);
			return list;
		}

		// The boxes that stop a character controller (see CharacterController).
		internal static Bounds[] SolidsFor(CharacterController cc)
		{
			GameObject body = Body(cc);
			int layer = cc.gameObject.layer;
			List<Bounds> list = new List<Bounds>();
			foreach (Collider c in LiveColliders())
				if (!c.isTrigger && !(c is CharacterController) && !Ignored(layer, c.gameObject.layer) && !Moving(c) && Body(c) != body) list.Add(c.bounds);
			return list.ToArray();
		}

		// ---- box helpers ----

		// The world box around a local box (center, size) of a transform: its eight corners through the transform.
		internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 h = size * 0.5f, min = Vector3.zero, max = Vector3.zero;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = t.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				if (i == 0) min = max = p; else { min = Vector3.Min(min, p); max = Vector3.Max(max, p); }
			}
			Bounds b = new Bounds();
			b.SetMinMax(min, max);
			return b;
		}

		// Overlap: open intervals on x and y; on z closed, as the game lays everything on one plane.
		internal static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z <= b.max.z && a.max.z >= b.min.z;
		}

		// Overlap on the two axes other than the one given.
		internal static bool OverlapOthers(Bounds a, Bounds b, int axis)
		{
			const float eps = 0.001f;
			for (int i = 0; i < 3; i++)
			{
				if (i == axis) continue;
				if (i == 2 ? a.min.z > b.max.z || a.max.z < b.min.z : a.min[i] >= b.max[i] - eps || a.max[i] <= b.min[i] + eps) return false;
			}
			return true;
		}
	}
}
