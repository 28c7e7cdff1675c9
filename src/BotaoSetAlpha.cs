/*
 * Forwards press and release of a held button to LeftAlpha or RightAlpha, so the aim angle in
 * GolfController turns only while the button stays down.
 */
using UnityEngine;

public class BotaoSetAlpha : MonoBehaviour {

	public bool leftButton;

	void OnPress(bool state)
	{
		if(state)
		{
			if(leftButton)
			{
				GolfController.instance.LeftAlpha(true);
			}
			else
			{
				GolfController.instance.RightAlpha(true);
			}
		}
		else
		{
			if(leftButton)
			{
				GolfController.instance.LeftAlpha(false);
			}
			else
			{
				GolfController.instance.RightAlpha(false);
			}
		}
	}
}
