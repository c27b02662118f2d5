// Stand-in for Unity's RaycastHit (engine not available): what Physics.Raycast found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal RaycastHit(Collider collider, Vector3 point) { this.collider = collider; this.point = point; }
		public Collider collider { get; }
		public Vector3 point { get; }
	}
}
