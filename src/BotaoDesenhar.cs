/*
 * A click switches the scene into drawing mode. It sets the shared ComemoracaoTorcidaAudio.paused
 * flag and stops the listed particle emitters, animators and audio. It pushes the sceneOutLeft and
 * sceneOutRight bodies sideways and destroys them one second later. It disables the listed
 * non-null colliders and replaces the camera's UserGUI component with OnScreenDrawing.
 */
using UnityEngine;
using System.Collections;

public class BotaoDesenhar : MonoBehaviour {

	public GameObject[] pauseParticleGO;
	public GameObject MainCamera;
	public Animator[] pauseAnimator;
	public AudioSource[] pauseAudio;
		
	public Rigidbody2D[] sceneOutLeft;
	public Rigidbody2D[] sceneInLeft;
	public Rigidbody2D[] sceneOutRight;
	public Rigidbody2D[] sceneInRight;
	
	public Collider2D[] disabledCollider;
	
	public float velocidadeBotao;
	
	void Start () {
	
	}

	void OnMouseDown() {
		ComemoracaoTorcidaAudio.paused = true;
		
		transform.localScale += new Vector3(0.2f, 0.2f, 0f);
		foreach(GameObject go in pauseParticleGO)
			go.particleEmitter.enabled = false;
		
		foreach(Animator anim in pauseAnimator)
			anim.speed = 0;
		
		foreach(AudioSource audio in pauseAudio)
			audio.Pause();
		
		// sceneOutLeft bodies get a positive x force of velocidadeBotao, and sceneOutRight bodies
		// get the same force negated.
		foreach(Rigidbody2D rb2 in sceneOutLeft)
		{
			rb2.AddForce(new Vector2(velocidadeBotao,0));
			StartCoroutine(DestroyButton(rb2.gameObject));
		}
		
		foreach(Rigidbody2D rb2 in sceneOutRight)
		{
			rb2.AddForce(new Vector2(-1*velocidadeBotao,0));
			StartCoroutine(DestroyButton(rb2.gameObject));
		}
		
		foreach(Collider2D coll2 in disabledCollider)
		{
			if(coll2!=null)
				coll2.enabled = false;
		}
	    
		MainCamera.AddComponent("OnScreenDrawing");
		Destroy(MainCamera.GetComponent("UserGUI"));
	}
	
	IEnumerator DestroyButton(GameObject go)
	{
		yield return new WaitForSeconds(1f);
        Destroy(go);
	}

	void OnMouseUp()
	{
		transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
	}
}
