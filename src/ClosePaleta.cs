/*
 * On release, restores the button's scale and moves its parent to a fixed position far to the
 * left.
 */
using UnityEngine;

public class ClosePaleta : MonoBehaviour {

	void OnMouseDown()
	{
		transform.localScale += new Vector3(0.1f,0.1f,0f);
	}
	
	void OnMouseUp()
	{
		transform.localScale -= new Vector3(0.1f,0.1f,0f);
		transform.parent.position = new Vector3(-200f, -20, -20);
	}
}
