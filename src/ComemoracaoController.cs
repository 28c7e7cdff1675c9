/*
 * Plays celebration animations and crowd audio for the player, but only in the "Torcida" scene.
 * Awake caches this object's Animator in a static field and finds the AudioSource on the object
 * tagged AudioTorcida.
 */
using UnityEngine;

public class ComemoracaoController : MonoBehaviour {

	private GameObject torcidaGo;
	private static Animator anim;
	private AudioSource audioTorcida;
	private float time;
	
	// Use this for initialization
	void Awake () {

		if (Application.loadedLevelName == "Torcida")
		{
			torcidaGo = GameObject.FindGameObjectWithTag("AudioTorcida");
			anim = GetComponent<Animator>();
			audioTorcida = torcidaGo.GetComponent<AudioSource>();
		}
	}
	
	public void Comemoracao(string state)
	{
		if (Application.loadedLevelName == "Torcida")
		{
			anim.SetTrigger(state);
		}
	}
	
	void AudioGolPlay() 
	{
		if (Application.loadedLevelName == "Torcida")
		{
			audioTorcida.Play();
		}
	}
}
