/*
 * Click handler that forwards a button press to GolfController.instance.IniciarChute to start a
 * kick.
 */
using UnityEngine;

public class BotaoChutar : MonoBehaviour {

	void OnClick()
	{
		GolfController.instance.IniciarChute();
	}
}
