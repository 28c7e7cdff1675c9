using UnityEngine;

/// <summary>
/// Centers the parent scroll view on this object when it starts.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnStart : MonoBehaviour
{
	void Start ()
	{
		// Find a centering component among the parents
		UICenterOnChild centerOn = NGUITools.FindInParents<UICenterOnChild>(gameObject);

		if (centerOn != null)
		{
            // A disabled centering component leaves the view unmoved.
            if(centerOn.enabled)
			  centerOn.CenterOn(transform);
		}
		else
		{
			// There is no Centering going on, so try to find a panel to work with
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

			if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
			{
				// Figure out the difference between the chosen child and the panel's center in local coordinates
				UIScrollView sv = panel.GetComponent<UIScrollView>();

				// The child's position in panel space; negating it brings the child to the centre.
				Vector3 cp = panel.cachedTransform.InverseTransformPoint(transform.position);

				Vector3 offset = -cp;

				// Axes that cannot scroll keep the panel's current position.
				if (!sv.canMoveHorizontally) 
					offset.x = panel.cachedTransform.localPosition.x;

				if (!sv.canMoveVertically)
					offset.y = panel.cachedTransform.localPosition.y;

				// Springs the panel to the offset at strength 6.
				SpringPanel.Begin(panel.cachedGameObject, offset, 6);
			}
		}
	}
}
