/*
 * A click spawns a boladeouro copy at this object's x and y, plays the success sound, adds
 * DestroyObject to the copy and pushes it toward (-2.2, 5).
 */
using UnityEngine;

public class EnfermariaCurativosScore : MonoBehaviour
{
	public GameObject boladeouro;
	public AudioSource audioSuccess;
	
	void OnMouseDown(){
		GameObject go = Instantiate(boladeouro, new Vector3(transform.position.x, transform.position.y, -49.5f), transform.rotation) as GameObject;
		
		Vector3 forcacheia = new Vector3( -2.2f, 5.0f, 0.2f) - transform.position;
		// forcaX is 200 times the x part of the unit direction and forcaY fills the rest of a 200
		// push, always upward; e.g. offset (3, 4) gives 120 and 160.
		float forcaX = 200.0f*forcacheia.x*Mathf.Pow(Mathf.Pow(forcacheia.x, 2.0f) + Mathf.Pow(forcacheia.y, 2.0f), 0.5f)/(Mathf.Pow(forcacheia.x, 2.0f) + Mathf.Pow(forcacheia.y, 2.0f));
		float forcaY = Mathf.Pow( 200.0f*200.0f - Mathf.Pow(forcaX, 2.0f) , 0.5f ) ;
		
		audioSuccess.Play();
		go.AddComponent<DestroyObject>();
		
		go.GetComponent<Rigidbody2D>().AddForce(new Vector2(forcaX, forcaY));
	}
}
