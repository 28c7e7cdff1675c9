/*
 * Each frame, matches the crowd background and star particles to this object's audio. While the
 * audio plays, the background gets the "Gol" trigger and both emitters emit; otherwise it gets
 * "Idle" and emission stops. The static paused flag, set by BotaoDesenhar, stops this switching.
 */
using UnityEngine;

public class ComemoracaoTorcidaAudio : MonoBehaviour {

	public GameObject bgGO;
	public GameObject particleGold;
	public GameObject particleSilver;
	private Animator bg;
	public static bool paused;
	
	void Awake()
	{
		bg = bgGO.GetComponent<Animator>();
		paused = false;
	}
	
    void Update()
    {
		if(!paused)
		{
	        if (!audio.isPlaying)
	        {
	            bg.SetTrigger("Idle");
				particleGold.particleEmitter.emit = false;
				particleSilver.particleEmitter.emit = false;
	        }
	        else
	        {
	            bg.SetTrigger("Gol");
				particleGold.particleEmitter.emit = true;
				particleSilver.particleEmitter.emit = true;
	        }
		}
    }
}
