// Stand-in for Unity's CharacterController (engine not available): a capsule taken as its bounding box. Move goes
// along y, then x, then z, and stops each axis against the non-trigger colliders of the layers it collides with
// (other character controllers and colliders carried by a moving Rigidbody don't block it); it climbs ledges up
// to stepOffset high while grounded, and reports the sides it touched.
namespace UnityEngine
{
	public sealed class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float height { get; set; } = 2f;
		public float radius { get; set; } = 0.5f;
		public float stepOffset { get; set; } = 0.3f;
		public float skinWidth { get; set; } = 0.08f;
		public CollisionFlags collisionFlags { get; private set; }
		public bool isGrounded { get; private set; }

		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z)), h = Mathf.Max(height * Mathf.Abs(s.y), 2 * r);
				return new Bounds(transform.TransformPoint(center), new Vector3(2 * r, h, 2 * r));
			}
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Bounds b = bounds;
			Bounds[] solids = Physics.SolidsFor(this);
			CollisionFlags flags = CollisionFlags.None;
			float tol = Mathf.Max(skinWidth, 0.001f);
			Vector3 moved = Vector3.zero;
			int[] axes = { 1, 0, 2 };
			foreach (int a in axes)
			{
				float d = motion[a];
				if (d == 0) continue;
				float allowed = d, step = float.NegativeInfinity;
				foreach (Bounds s in solids)
				{
					if (!Physics.OverlapOthers(b, s, a)) continue;
					if (d > 0 && b.max[a] <= s.min[a] + tol)
					{
						if (a != 1 && (flags & CollisionFlags.Below) != 0 && s.max.y - b.min.y <= stepOffset) { step = Mathf.Max(step, s.max.y); continue; }
						allowed = Mathf.Min(allowed, s.min[a] - b.max[a]);
					}
					else if (d < 0 && b.min[a] >= s.max[a] - tol)
					{
						if (a != 1 && (flags & CollisionFlags.Below) != 0 && s.max.y - b.min.y <= stepOffset) { step = Mathf.Max(step, s.max.y); continue; }
						allowed = Mathf.Max(allowed, s.max[a] - b.min[a]);
					}
				}
				if (allowed != d) flags |= a == 1 ? (d < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
				Vector3 delta = Vector3.zero;
				delta[a] = allowed;
				b.center += delta;
				moved[a] += allowed;
				// A ledge passed over on the way: stand on it if the box now overlaps it.
				if (step > b.min.y)
				{
					foreach (Bounds s in solids)
						if (s.max.y == step && Physics.Overlap(b, s)) { moved.y += step - b.min.y; b.center += new Vector3(0, step - b.min.y, 0); break; }
				}
			}
			transform.position += moved;
			collisionFlags = flags;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}
	}
}
