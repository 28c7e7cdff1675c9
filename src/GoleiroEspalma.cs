using UnityEngine;

/// <summary>
/// The keeper's parry: the ball's speed is reset first, so forca alone sets where the rebound goes.
/// </summary>
public class GoleiroEspalma : MonoBehaviour {
	
	// Ambiente
	public BolaObject bola;
	
	// Espalmada
	public Vector3 forca;
	
	// Quando a bola entra em contato com o Goleiro, zera a velocidade da bola
	// e depois aplica a força de espalmada.
	
	void OnCollisionEnter(Collision colisao){
		if(colisao.gameObject.rigidbody == bola.gameObject.rigidbody){
			bola.gameObject.rigidbody.velocity = new Vector3(0f,0f,0f);
			bola.gameObject.rigidbody.AddForce(forca);
			Debug.Log("Espalma o goleiro...");
		}
	}
}
