/*
 * Level button keyed on RecordFootball: cadeado shows while the record is below faseID, unless
 * alwaysEnabled is set. A click loads levelID only once the record reaches faseID, or when
 * alwaysEnabled is set.
 */
using UnityEngine;

public class FootballBotaoFase : MonoBehaviour {

	public int levelID;
	
	public bool alwaysEnabled;
	public GameObject cadeado;
	
	public int faseID;

	void Start()
	{
		Debug.Log(PlayerPrefs.GetInt("RecordFootball"));
		
		if(!alwaysEnabled)
		{
			if(PlayerPrefs.GetInt("RecordFootball") < faseID)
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
		// faseID decides the unlock while levelID is the scene loaded, so the two can differ.
		if(PlayerPrefs.GetInt("RecordFootball") >= faseID)
		{
			AutoFade.LoadLevel(levelID, 0.2f, 0.1f, Color.white);
		}
		else if(alwaysEnabled)
		{
			AutoFade.LoadLevel(levelID, 0.2f, 0.1f, Color.white);
		}
	}
}
