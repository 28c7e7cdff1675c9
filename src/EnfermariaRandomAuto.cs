using UnityEngine;

/// <summary>
/// Loads scene Enfermaria0 directly, with no fade, as soon as this object starts.
/// </summary>
public class EnfermariaRandomAuto : MonoBehaviour
{	
	void Start () 
	{
		Application.LoadLevel("Enfermaria0");
	}
}
