// Stand-in for Unity's ConstantForce (engine not available): a force applied to the object's Rigidbody every
// physics step while enabled (see Physics.Step).
namespace UnityEngine
{
	public sealed class ConstantForce : Behaviour
	{
		public Vector3 force { get; set; }
	}
}
