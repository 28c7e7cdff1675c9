/*
 * Initial puts this object back at the fixed world position (4, 1.5, 0).
 */
using UnityEngine;

public class EnfermariaBandeja : MonoBehaviour
{
	 public void Initial(){
		transform.position = new Vector3(4f, 1.5f, 0f);
	}
}
