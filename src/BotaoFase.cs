/*
 * Golf level button: cadeado is shown while the stored RecordFootGolf value is below levelID,
 * unless alwaysEnabled is set. A click loads levelID with a fade only when the record has reached
 * levelID or alwaysEnabled is set.
 */
using UnityEngine;

public class BotaoFase : MonoBehaviour {

	public int levelID;
	
	public bool alwaysEnabled;
	public GameObject cadeado;

	void Start()
	{
		Debug.Log(PlayerPrefs.GetInt("RecordFootGolf"));
		
		if(!alwaysEnabled)
		{
			if(PlayerPrefs.GetInt("RecordFootGolf") < levelID)
			{
				cadeado.SetActive(true);
			}
			else
			{
				cadeado.SetActive(false);
			}
		}
		else
		{
			cadeado.SetActive(false);
		}
	}
	
	void OnClick()
	{
		// A record equal to levelID already unlocks it, so a record of 3 opens levels 0 to 3.
		if(PlayerPrefs.GetInt("RecordFootGolf") >= levelID)
		{
			AutoFade.LoadLevel(levelID, 0.2f, 0.1f, Color.white);
		}
		else if(alwaysEnabled)
		{
			AutoFade.LoadLevel(levelID, 0.2f, 0.1f, Color.white);
		}
	}
}
