/*
 * Shows the raio renderer while the mouse drags this object. On release it hides the renderer and
 * clears the animar flag on raio's Animator.
 */
using UnityEngine;

public class EnfermariaLaserOn : MonoBehaviour {
	
	public GameObject raio; //--> object do raio
	
	void OnMouseDrag ()
	{
		raio.renderer.enabled = true;
	}
	
	void OnMouseUp ()
	{
		raio.renderer.enabled = false;
		raio.GetComponent<Animator>().SetBool("animar",false);
	}
}
