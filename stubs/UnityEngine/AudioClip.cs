// Stand-in for Unity's AudioClip (engine not available): a named clip; no sound is decoded.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
