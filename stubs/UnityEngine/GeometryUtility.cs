// Stand-in for Unity's GeometryUtility (engine not available): a camera's six view planes (left, right, bottom,
// top, near, far, normals inward) and the box-against-planes test.
namespace UnityEngine
{
	public sealed class GeometryUtility
	{
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			float n = camera.nearClipPlane, f = camera.farClipPlane;
			Vector3 P(float x, float y, float z) => camera.ViewportToWorldPoint(new Vector3(x, y, z));
			Vector3 n00 = P(0, 0, n), n10 = P(1, 0, n), n01 = P(0, 1, n), n11 = P(1, 1, n);
			Vector3 f00 = P(0, 0, f), f10 = P(1, 0, f), f01 = P(0, 1, f), f11 = P(1, 1, f);
			Vector3 inside = (n00 + n11 + f00 + f11) * 0.25f;
			return new Plane[]
			{
				Face(n00, n01, f00, inside), Face(n10, n11, f10, inside), Face(n00, n10, f00, inside),
				Face(n01, n11, f01, inside), Face(n00, n10, n01, inside), Face(f00, f10, f01, inside)
			};
		}

		// The plane through three points, turned to face the given inside point.
		static Plane Face(Vector3 a, Vector3 b, Vector3 c, Vector3 inside)
		{
			Plane p = new Plane(Vector3.Cross(b - a, c - a), a);
			return p.GetDistanceToPoint(inside) < 0 ? new Plane(-p.normal, a) : p;
		}

		// True unless the box lies wholly behind one of the planes.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 min = bounds.min, max = bounds.max;
			foreach (Plane p in planes)
			{
				Vector3 nrm = p.normal;
				Vector3 far = new Vector3(nrm.x >= 0 ? max.x : min.x, nrm.y >= 0 ? max.y : min.y, nrm.z >= 0 ? max.z : min.z);
				if (p.GetDistanceToPoint(far) < 0) return false;
			}
			return true;
		}
	}
}
