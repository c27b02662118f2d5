// Stand-in for Unity's Collider (engine not available): the base of the colliders Physics looks at. Shapes are
// axis-aligned boxes in world space (see Physics).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
	}
}
