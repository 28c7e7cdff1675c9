// Stand-in for the NGUI user-interface library: only the members the game's scripts call, doing
// that work on the engine stand-in. NGUI itself sends OnClick and OnPress(bool); here the host does.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIDrawCall
{
	public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping;
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIScrollView : MonoBehaviour
{
	public bool canMoveHorizontally = true;
	public bool canMoveVertically;
}

/// <summary>Lays its active children out in a row of cells, in child order.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
			child.localPosition = new Vector3(cellWidth * i++, 0, child.localPosition.z);
	}
}

/// <summary>Springs the panel above it so that the chosen child sits at the panel's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		centeredObject = target.gameObject;
		if (panel != null)
			SpringPanel.Begin(panel.cachedGameObject, panel.cachedTransform.localPosition - panel.cachedTransform.InverseTransformPoint(target.position), springStrength);
	}
}

/// <summary>Moves its object's local position toward the target a little every frame.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 step = (target - transform.localPosition) * Mathf.Clamp01(strength * Time.deltaTime);
		transform.localPosition = step.magnitude < 0.001f ? target : transform.localPosition + step;
		if (transform.localPosition == target)
			enabled = false;
	}
}

public static class NGUITools
{
	/// <summary>The component on the object itself or on the nearest parent that has one.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<T>() != null)
				return t.GetComponent<T>();
		return null;
	}
}

/// <summary>Runs its factor from 0 to 1 (forward) or back to 0 (reverse) over duration seconds.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	private float direction;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.deltaTime / duration);
	}
}
