// Stand-in for Unity's Rigidbody (engine not available): a body moved by Physics.Step by its velocity, gravity, its
// ConstantForce and the forces added; it turns by its angular velocity. Contacts don't stop it: they are reported
// through OnCollisionEnter.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		internal Vector3 m_Force, m_Torque;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: m_Force += force / mass; break;
				case ForceMode.Acceleration: m_Force += force; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}

		// Torque about a unit-inertia body.
		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: m_Torque += torque / mass; break;
				case ForceMode.Acceleration: m_Torque += torque; break;
				case ForceMode.Impulse: angularVelocity += torque / mass; break;
				default: angularVelocity += torque; break;
			}
		}

		internal void Integrate(float dt)
		{
			Vector3 acc = m_Force;
			m_Force = Vector3.zero;
			if (useGravity) acc += Physics.gravity;
			ConstantForce cf = GetComponent<ConstantForce>();
			if (cf != null && cf.enabled) acc += cf.force / mass;
			velocity += acc * dt;
			angularVelocity += m_Torque * dt;
			m_Torque = Vector3.zero;
			transform.position += velocity * dt;
			if (angularVelocity != Vector3.zero)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}
}
