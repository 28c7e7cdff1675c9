/*
 * Any collider entering this trigger counts as a goal and calls
 * GolfController.instance.ParticulasGol.
 */
using UnityEngine;

public class GolGolfObject : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D outro)
	{
		GolfController.instance.ParticulasGol();
			
	}
}
