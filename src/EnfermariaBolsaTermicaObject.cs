/*
 * Sets the Animator bool animar true while the mouse is held on this object and false on release.
 */
using UnityEngine;

public class EnfermariaBolsaTermicaObject : MonoBehaviour
{
	void OnMouseDown(){
		GetComponent<Animator>().SetBool("animar", true);
	}
	
	void OnMouseUp(){
		GetComponent<Animator>().SetBool("animar", false);
	}
}
