using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with empty PlayerPrefs, and ends with no script exception logged.</summary>
public abstract class HostTest : System.IDisposable
{
	protected HostTest() { Host.Reset(); }

	public void Dispose() { Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception")); }

	protected static T Add<T>(string name = "object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>Presses an item, then taps its purchase prompt's Yes (true) or Cancel button in the next OnGUI pass.</summary>
	protected static void Answer(Component item, bool yes)
	{
		Send(item, "OnMouseDown");
		Host.Tap(yes ? 180 : 600, 410);
		Host.Frame();
	}

	protected static void Send(Component c, string message, object value = null)
	{
		c.gameObject.SendMessage(message, value);
	}
}
