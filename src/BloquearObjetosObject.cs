/*
 * A click plays a short pulse on the parent. The parent's scale grows by 0.125 per axis three
 * times, then shrinks by the same amount three times, with 0.0125 seconds between steps, so the
 * net change is zero.
 */
using UnityEngine;
using System.Collections;

public class BloquearObjetosObject : MonoBehaviour {

	void OnMouseDown() {
		StartCoroutine(TremeMonitor());
	}
	
	IEnumerator TremeMonitor() {
		transform.parent.localScale += new Vector3(0.125f,0.125f,0.125f);
		yield return new WaitForSeconds(0.0125f);
		transform.parent.localScale += new Vector3(0.125f,0.125f,0.125f);
		yield return new WaitForSeconds(0.0125f);
		transform.parent.localScale += new Vector3(0.125f,0.125f,0.125f);
		yield return new WaitForSeconds(0.0125f);
		transform.parent.localScale -= new Vector3(0.125f,0.125f,0.125f);
		yield return new WaitForSeconds(0.0125f);
		transform.parent.localScale -= new Vector3(0.125f,0.125f,0.125f);
		yield return new WaitForSeconds(0.0125f);
		transform.parent.localScale -= new Vector3(0.125f,0.125f,0.125f);
	}
}
