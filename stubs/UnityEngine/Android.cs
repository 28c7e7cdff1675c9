// Stand-in for the Unity engine's Android bridge, through which the ad service is called. No ad is
// shown: every call is written to Host.Log.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Host.Write(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
