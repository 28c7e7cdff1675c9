using UnityEngine;

public class GoleiroObject : MonoBehaviour {
	
	// Pulo do Goleiro
	public bool puloDireita;
	
	// Ambiente
	public Collider bola;
	public Rigidbody goleiro;
	public Animator goleiroAnimator;
	
	// Quando a bola entra no gatilho, faz com que o goleiro pule
	// para o lado configurado
	void OnTriggerEnter(Collider outro){
		if(outro == bola){
			Debug.Log("Goleirao foi nela...");
			if(puloDireita){
				goleiro.AddForce(new Vector3(2000f,0f,0f));
				goleiroAnimator.SetTrigger("PuloDireita");
			} else {
				goleiro.AddForce(new Vector3(-2000f,0f,0f));
				goleiroAnimator.SetTrigger("PuloEsquerda"); 
			}
		}
	}
}
