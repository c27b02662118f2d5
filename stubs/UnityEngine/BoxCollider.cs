// Stand-in for Unity's BoxCollider (engine not available): a box given in the object's local space.
namespace UnityEngine
{
	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds => Physics.BoxBounds(transform, center, size);
	}
}
