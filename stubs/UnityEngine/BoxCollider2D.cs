// Stand-in for Unity's BoxCollider2D (engine not available): a rectangle given in the object's local space.
namespace UnityEngine
{
	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 offset { get; set; }
		public Vector2 size { get; set; } = Vector2.one;
		public override Bounds bounds { get { Bounds b = Physics.BoxBounds(transform, offset, new Vector3(size.x, size.y, 0)); b.center = new Vector3(b.center.x, b.center.y, transform.position.z); return b; } }
	}
}
