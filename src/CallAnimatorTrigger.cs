/*
 * Fires triggerName on the assigned Animator each time this object is clicked.
 */
using UnityEngine;

public class CallAnimatorTrigger : MonoBehaviour {

	public Animator animator;
	public string triggerName;
	
	void OnMouseDown()
	{
		animator.SetTrigger(triggerName);
	}
}
