/*
 * Click handler that loads scene levelID through AutoFade with 0.2 and 0.1 timings and white.
 */
using UnityEngine;

public class BotaoSair : MonoBehaviour {

	public int levelID;

	void OnClick()
	{
		AutoFade.LoadLevel(levelID, 0.2f, 0.1f, Color.white);
	}
}
