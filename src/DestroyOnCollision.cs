/*
 * When the permitted collider enters this trigger, plays a short scoreboard pulse through
 * UserGUI.PlacarPonto, adds one to the saved score and then destroys this object.
 */
using UnityEngine;
using System.Collections;

public class DestroyOnCollision : MonoBehaviour
{
	public Collider2D permitido;
	
	void OnTriggerEnter2D (Collider2D other){
		if(other == permitido)	
			StartCoroutine (Ponto());
	}
	
	IEnumerator Ponto(){
		UserGUI.PlacarPonto (60);
		// The waits add up to 0.1 seconds, after which Destroy ends both the object and this
		// coroutine.
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto (65);
		PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 1);
		yield return new WaitForSeconds(0.04f);
		UserGUI.PlacarPonto (55);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto (50);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto (55);
		Destroy (gameObject);
	}
}
