// Stand-in for Unity's TextureWrapMode (engine not available).
namespace UnityEngine
{
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
}
