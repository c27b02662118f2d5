// Stand-in for Unity's ScriptableObject (engine not available): the base of data assets that live outside the scene
// (the Spine stand-in's skeleton and atlas assets); it takes no part in the frame loop.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
