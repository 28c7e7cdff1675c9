/*
 * Gives a clickable object a mouse-down handler that does nothing.
 */
using UnityEngine;
using Prime31;

public class DestroyAds : MonoBehaviourGUI
{
	void OnMouseDown(){
	}
}
