/*
 * A click loads the scene named levelName when it is non-empty, otherwise scene index levelID,
 * through AutoFade with white.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public string levelName;
	public int levelID;
	
	void OnClick()
	{
		if(levelName!=string.Empty)
		{
			AutoFade.LoadLevel(levelName, 0.2f, 0.2f, Color.white);
		}
		else
		{
			AutoFade.LoadLevel(levelID, 0.2f, 0.2f, Color.white);
		}
	}
}
