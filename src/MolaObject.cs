using UnityEngine;
using System.Collections;

/// <summary>
/// Spring pad: a body entering the trigger loses its velocity and spin and receives the forcaMola
/// force. The pad then grows by 0.2 on each axis for 0.1 s.
/// </summary>
public class MolaObject : MonoBehaviour {

	public Vector2 forcaMola = new Vector2(-700, 700);

	void OnTriggerEnter2D(Collider2D outro)
	{
		// Zeroing first makes the launch independent of the body's incoming motion.
		outro.gameObject.rigidbody2D.velocity = new Vector2(0,0);
		outro.gameObject.rigidbody2D.angularVelocity = 0;
		outro.gameObject.rigidbody2D.AddForce(forcaMola);
		StartCoroutine(Acionar());
	}
	
	IEnumerator Acionar()
	{
		transform.localScale +=  new Vector3(0.2f, 0.2f, 0.2f);
		yield return new WaitForSeconds(0.1f);			
		transform.localScale -=  new Vector3(0.2f, 0.2f, 0.2f);
		
	}
}
