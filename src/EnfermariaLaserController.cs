/*
 * Runs the laser animation and sound while one of the permitido colliders stays in the trigger,
 * and stops them when it leaves. FumacaPlay and FumacaStop start and stop the smoke particles
 * together with the same audio source.
 */
using UnityEngine;

public class EnfermariaLaserController : MonoBehaviour {
	
	public ParticleSystem fumaca;
	public Collider2D[] permitido = new Collider2D[9];
	public AudioSource audioLaser;
	
	// Quando um permitido pressiona o laser, inicia animacao
	void OnTriggerStay2D(Collider2D curativo)
	{
		// Null slots are skipped, and the loop expects permitido to hold 9 entries.
		for (int i = 0; i<9; i++)
		{
			if(permitido[i])
		   {
			  if(curativo == permitido[i])
			  {
				  // This is set on every physics step while a permitted collider stays inside; the
				  // isPlaying check keeps the sound from restarting.
				  GetComponent<Animator>().SetBool("animar",true);
				  if(!audioLaser.isPlaying)
					{
						audioLaser.Play();
					}
			  }
		   }
		}
	}
	
	// Para animacao quando largo o permitido
	void OnTriggerExit2D(Collider2D curativo)
	{
		for (int i = 0; i<9; i++)
		{
		   if(curativo == permitido[i])
		  {
			GetComponent<Animator>().SetBool("animar",false);
			audioLaser.Stop();
		  }
		}
	}
	
	// Controle das particulas
	public void FumacaPlay()
	{
		// The isPlaying guards let repeated calls run without restarting the particles or the
		// sound.
		if(!fumaca.isPlaying)
		{
			fumaca.Play();
		}
		if(!audioLaser.isPlaying)
			{
				audioLaser.Play();
			}
	}
	
	
	public void FumacaStop()
	{
		if(fumaca.isPlaying)
		{
			fumaca.Stop();
		}
		if(audioLaser.isPlaying)
			{
				audioLaser.Stop();
			}
	}
}
