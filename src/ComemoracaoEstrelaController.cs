/*
 * A toggle button: each click shows or hides the renderers of both the gold and the silver
 * particle emitters, and ligado records which state is current. ligado starts true, and the button
 * grows while pressed.
 */
using UnityEngine;

public class ComemoracaoEstrelaController : MonoBehaviour {

	public GameObject particleGold;
	public GameObject particleSilver;
	public bool ligado;
	
	void Awake()
	{
		ligado = true;
	}
	
	void OnMouseDown()
	{
		transform.localScale += new Vector3(0.2f, 0.2f, 0f);
		if (ligado)
			{
				particleGold.particleEmitter.renderer.enabled = false;
				particleSilver.particleEmitter.renderer.enabled = false;
				ligado = false;
			}
		else
		{
			particleGold.particleEmitter.renderer.enabled = true;
			particleSilver.particleEmitter.renderer.enabled = true;
			ligado = true;
		}
	}
	
	void OnMouseUp()
	{
		transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
	}
}
