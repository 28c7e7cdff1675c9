using UnityEngine;

/// <summary>
/// Plays this object's particle system and the spray sound while a non-null permitido collider
/// stays in the trigger. Both stop when that collider leaves or when this object is clicked.
/// </summary>
public class EnfermariaSpraySmokeOn : MonoBehaviour {
	
	public AudioSource spray;
	
	public Collider2D[] permitido = new Collider2D[9]; //  enfermeiro

	void OnTriggerStay2D(Collider2D curativo)
	{
		for (int i = 0; i<9; i++)
		{
		   if(permitido[i])
		   {
			  if(curativo == permitido[i])
			  {
				  // Called on every physics step while inside; the isPlaying check keeps the audio
				  // from restarting.
				  particleSystem.Play();
				  if(!spray.isPlaying)
					{
						spray.Play();
					}
			  }
		   }
		}
	}
	
	void OnTriggerExit2D(Collider2D curativo)
	{
		for (int i = 0; i<9; i++)
		{
		  if(permitido[i])
		  {
			  if(curativo == permitido[i])
			  {
				particleSystem.Stop();
				spray.Stop();
			  }
		  }
		}
	}
	
	void OnMouseDown()
	{
		particleSystem.Stop();
		spray.Stop();
	}
}
