/*
 * Hides itself once the matching item's PlayerPrefs key holds 1. Start builds an id from the
 * parent's VestiarioClickEventReceiver, depending on which of camisa, chuteira or personagem is
 * set. LateUpdate then checks the matching key prefix plus that id every frame.
 */
using UnityEngine;

public class VestiarioCadeado : MonoBehaviour {
	
	public bool camisa;
	public bool chuteira;
	public bool personagem;
	
	private string idstring;

	void Start () {
	    if(camisa)
		{
			idstring = gameObject.transform.parent.GetComponent<VestiarioClickEventReceiver>().uniformeID + "";
		}
		if(chuteira)
		{
			idstring = gameObject.transform.parent.GetComponent<VestiarioClickEventReceiver>().chuteiraID + "";
		}
		// If several flags are set, the last assignment wins, while LateUpdate tests every set
		// flag with that same id.
		if(personagem)
		{
			idstring = gameObject.transform.parent.GetComponent<VestiarioClickEventReceiver>().personagem.GetComponent<CustomizarAparencia>().personagem;
		}
	}
	
	void LateUpdate()
	{
		if(camisa)
		{
			if(PlayerPrefs.GetInt("Uniforme"+ idstring)==1)
			{
				gameObject.SetActive(false);
			}
		}
		if(chuteira)
		{
			if(PlayerPrefs.GetInt("Chuteira"+ idstring)==1)
			{
				gameObject.SetActive(false);
			}
		}
		if(personagem)
		{
			// This key prefix is lowercase, unlike the other two.
			if(PlayerPrefs.GetInt("personagem"+ idstring)==1)
			{
				gameObject.SetActive(false);
			}
		}
	}
	
}
