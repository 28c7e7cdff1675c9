/*
 * Clicking this object hides the meia object's renderer while leaving that object active.
 */
using UnityEngine;

public class EnfermariaChuteira : MonoBehaviour
{
	public GameObject meia;
	
	void OnMouseDown(){
		meia.renderer.enabled = false;
	}
}
