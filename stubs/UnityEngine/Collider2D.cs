// Stand-in for Unity's Collider2D (engine not available): a 2-D collider; only its switch and bounds are used here,
// no 2-D physics runs.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}
}
