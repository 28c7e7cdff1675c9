/*
 * Acts as a button. It grows by 0.1 while pressed and, on release, loads one of the scenes
 * Enfermaria0 to Enfermaria17 at random through AutoFade.
 */
using UnityEngine;

public class EnfermariaRandom : MonoBehaviour {
	private string[] fases = new string[18];
	
	void Awake () 
	{
		Resources.UnloadUnusedAssets();
		for (int i = 0; i<fases.Length; i++)
		{
			fases[i] = "Enfermaria" + i;
		}
	}
	
	void OnMouseDown()
	{
		transform.localScale += new Vector3(0.1f, 0.1f, 0);
	}
	
	void OnMouseUp()
	{
		transform.localScale -= new Vector3(0.1f, 0.1f, 0);
		// The int overload of Random.Range excludes the max, so the index stays between 0 and 17.
		AutoFade.LoadLevel(fases[Random.Range(0,fases.Length)], 0.5f,0.5f, Color.white);
	}
}
