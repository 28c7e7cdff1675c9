/*
 * Stops any body that enters the trigger by zeroing its linear and angular velocity; that object
 * needs a Rigidbody2D.
 */
using UnityEngine;

public class GrudeObject : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D outro)
	{
		outro.gameObject.rigidbody2D.velocity = new Vector2(0,0);
		outro.gameObject.rigidbody2D.angularVelocity = 0;
	}
}
