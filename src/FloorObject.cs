/*
 * Resets the static EmbaixadasController.pontos to zero whenever a collider listed in bolas hits
 * this object.
 */
using UnityEngine;

public class FloorObject : MonoBehaviour {
	
	public Collider2D[] bolas;
	
	void OnCollisionEnter2D(Collision2D outro)
	{
		foreach(Collider2D bola in bolas)
		{
			if(outro.gameObject.collider2D == bola)
			{
				EmbaixadasController.pontos = 0;
			}
		}
	}
}
