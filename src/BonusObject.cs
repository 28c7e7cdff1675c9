/*
 * Hides this collectible at wake when its PlayerPrefs key already holds 1. On trigger contact it
 * hides its sprite, collider and the desativar objects, shows particulas and stores 1 under the
 * key.
 */
using UnityEngine;

public class BonusObject : MonoBehaviour 
{
	public ParticleSystem particulas;
    public GameObject[] desativar;
	public string PlayerPrefsString;
		
	void Awake()
	{
		// GetInt returns 0 for a key never set, so the object stays visible until a trigger
		// contact has stored 1.
		if(PlayerPrefs.GetInt(PlayerPrefsString)==1)
		{
			gameObject.SetActive(false);
		}	
	}
	
	void OnTriggerEnter2D(Collider2D outro)
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		gameObject.collider2D.enabled = false;
        foreach(GameObject go in desativar)
        {
            go.SetActive(false);
        }
		particulas.gameObject.SetActive(true);
		PlayerPrefs.SetInt(PlayerPrefsString, 1);
	}
}
