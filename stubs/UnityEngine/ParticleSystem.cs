// Stand-in for Unity's ParticleSystem (engine not available): no particles are simulated; the settings are kept.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public float startSize { get; set; } = 1;
		public float startRotation { get; set; }
	}
}
