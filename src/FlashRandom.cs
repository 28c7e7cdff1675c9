/*
 * Endless coroutine loop: fires the flash trigger on one of the first 12 flash entries at random,
 * waits 0.01 to 2 s, then starts itself again.
 */
using UnityEngine;
using System.Collections;

public class FlashRandom : MonoBehaviour 
{
	
	public GameObject[] flash;
	
	private Animator anim;
	private int random;
	private float wait;
	
	void Start()
	{
		StartCoroutine(ShowFlash());
	}
	
	IEnumerator ShowFlash()
	{
		// The int range excludes 12, so flash needs at least 12 elements.
		random = Random.Range(0,12);
		wait = Random.Range(0.01f, 2f);
		anim = flash[random].GetComponent<Animator>();
		anim.SetTrigger("flash");
		
		yield return new WaitForSeconds(wait);
		StartCoroutine(ShowFlash());
	}
}
