// Stand-in for Unity's Texture (engine not available): size and wrap mode; no pixels are drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}
}
