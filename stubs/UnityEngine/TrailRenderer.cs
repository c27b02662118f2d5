// Stand-in for Unity's TrailRenderer (engine not available): a renderer of trails; nothing is drawn.
namespace UnityEngine
{
	public sealed class TrailRenderer : Renderer
	{
	}
}
