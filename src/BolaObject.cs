/*
 * Holds a static start flag read and set by CampoObject, reset to false whenever this object
 * wakes.
 */
using UnityEngine;

public class BolaObject : MonoBehaviour {
	
	public static bool start = false;
	
	void Awake()
	{
		start = false;
	}
}
