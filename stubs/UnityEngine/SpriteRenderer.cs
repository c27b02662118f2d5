// Stand-in for Unity's SpriteRenderer (engine not available): keeps its sprite and color; nothing is drawn.
namespace UnityEngine
{
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
