// Stand-in for Unity's ParticleSystemRenderer (engine not available): a renderer of particles; nothing is drawn.
namespace UnityEngine
{
	public sealed class ParticleSystemRenderer : Renderer
	{
	}
}
