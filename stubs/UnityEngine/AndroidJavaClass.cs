// Stand-in for Unity's AndroidJavaClass (engine not available): a Java class handle; inert, as no Java VM is here.
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
