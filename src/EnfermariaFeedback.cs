/*
 * Watches four groups of six wound objects each frame. A group counts as done once all six slots
 * are null or destroyed. When all four are done, it runs Feedback exactly once: show animation,
 * progress updates, sound, stars, then a character swap and the parent scene's passou trigger.
 */
using UnityEngine;
using System.Collections;

public class EnfermariaFeedback : MonoBehaviour
{
	public ParticleEmitter[] stars;
	public AudioSource audioSuccess2;
	public GameObject[] personagens = new GameObject[2];
	public GameObject[] cortes = new GameObject[6];
	public GameObject[] hematomas = new GameObject[6];
	public GameObject[] inchaco = new GameObject[6];
	public GameObject[] verruga = new GameObject[6];
	
	private bool callfeedback;
	/// <summary>
	/// Each flag latches true and is never cleared, so a group stays done even if its slots are
	/// later filled again.
	/// </summary>
	private bool[] completo = new bool[4];
	
	
	
	void Update () {
		// A destroyed object reads as false here, so the empty branch keeps the flag as is while
		// any of the six still exists.
		if(cortes[0] || cortes[1] || cortes[2] || cortes[3] || cortes[4] || cortes[5]){
		}else if(!completo[0]){
			completo[0] = true;
		}
		
		if(hematomas[0] || hematomas[1] || hematomas[2] || hematomas[3] || hematomas[4] || hematomas[5]){
		}else if(!completo[1]){
			completo[1] = true;
		}
		
		if(inchaco[0] || inchaco[1] || inchaco[2] || inchaco[3] || inchaco[4] || inchaco[5]){
		}else if(!completo[2]){
			completo[2] = true;
		}
		
		if(verruga[0] || verruga[1] || verruga[2] || verruga[3] || verruga[4] || verruga[5]){
		}else if(!completo[3]){
			completo[3] = true;
		}
		
		// callfeedback latches so the coroutine starts only on the first frame all four groups are
		// done.
		if(callfeedback == false && completo[0] && completo[1] && completo[2] && completo[3]){
			callfeedback = true;
			StartCoroutine(Feedback());
		}
	}
	
	IEnumerator Feedback(){
		
		GetComponent<Animator>().SetTrigger("FeedbackShow");
		
		// The bar gains a sixth per run, while the saved total gains 0.1 capped at 1, e.g. 0.95
		// becomes 1.0, not 1.05.
		Progress.barDisplay += 1.0f/6.0f;
		float atual = PlayerPrefs.GetFloat("jogosProgresso");
		float progresso = atual + 0.1f;
		if(progresso > 1.0f) progresso = 1.0f;
		PlayerPrefs.SetFloat("jogosProgresso", progresso);
		
		audioSuccess2.Play();
		
		// About 2.7 seconds pass before the stars hide and 4.7 before the first character is
		// turned off.
		yield return new WaitForSeconds(0.025f);
		
		foreach(ParticleEmitter star in stars){
			star.renderer.enabled = true;
		}
		
		yield return new WaitForSeconds(2.2f);
		
		if(personagens[1]){
			personagens[1].SetActive(true);
		}
		
		// Requires a grandparent with an Animator; without one this line throws and the later
		// steps never run.
		transform.parent.parent.GetComponent<Animator>().SetTrigger("passou");
		
		yield return new WaitForSeconds(0.5f);
		
		foreach(ParticleEmitter star in stars){
			star.renderer.enabled = false;
		}
		
		yield return new WaitForSeconds(2f);
		
		if(personagens[0]){
			personagens[0].SetActive(false);
		}
		
	}
}
