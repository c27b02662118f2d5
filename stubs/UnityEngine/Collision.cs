// Stand-in for Unity's Collision (engine not available): what OnCollisionEnter receives: the other collider.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public GameObject gameObject => collider != null ? collider.gameObject : null;
	}
}
