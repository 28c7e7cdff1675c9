/*
 * Scales the button up while it is pressed, then on release restores its scale and loads the scene
 * named in level.
 */
using UnityEngine;

public class BotaoVoltarMenu : MonoBehaviour {

	public string level;

	void OnMouseDown() 
	{
		transform.localScale += new Vector3(0.2f, 0.2f, 0f);
	}
	
	void OnMouseUp()
	{
		transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
		Application.LoadLevel(level);
	}
}
