// Stand-in for Unity's Sprite (engine not available): a named picture; nothing is drawn.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}
}
