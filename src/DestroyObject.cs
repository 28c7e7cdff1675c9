/*
 * Destruir removes the GameObject this component is attached to.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
	private int cont;

	void Destruir ()
	{
		Destroy (gameObject);
	}
}
