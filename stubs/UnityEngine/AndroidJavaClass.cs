// Stand-in for the Unity engine (own code, not Unity's): AndroidJavaClass, which, as in Unity off Android, cannot be used here.
namespace UnityEngine
{
	public class AndroidJavaClass
	{
		public AndroidJavaClass(string className) { throw new UnityException("AndroidJavaClass " + className + ": Java classes are only available on Android"); }
		public void CallStatic(string methodName, params object[] args) { }
	}
}
