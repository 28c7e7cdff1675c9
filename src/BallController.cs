/*
 * Pushes this object's Rigidbody2D by forcaToque on each click.
 */
using UnityEngine;

public class BallController : MonoBehaviour 
{
	public Vector2 forcaToque;
	
	void OnMouseDown()
	{
		gameObject.rigidbody2D.AddForce(forcaToque);
	}
}
