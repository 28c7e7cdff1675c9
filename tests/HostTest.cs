using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with empty PlayerPrefs.</summary>
public abstract class HostTest
{
	protected HostTest() { Host.Reset(); }

	protected static T Add<T>(string name = "object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Send(Component c, string message, object value = null)
	{
		c.gameObject.SendMessage(message, value);
	}
}
