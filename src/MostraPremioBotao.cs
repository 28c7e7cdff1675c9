/*
 * Deactivates this object at Start when the PlayerPrefs int under playerPrefsKey equals 1.
 */
using UnityEngine;

public class MostraPremioBotao : MonoBehaviour {

	public string playerPrefsKey;

	void Start () 
	{
		if(PlayerPrefs.GetInt(playerPrefsKey)==1)
		{
			gameObject.SetActive(false);
		}
	}
}
