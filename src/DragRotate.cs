/*
 * Tilts by -angulo on press and back by angulo on release, playing the optional sound while held;
 * dragging is true from the first drag frame until release.
 */
using UnityEngine;

public class DragRotate : MonoBehaviour
{
	public float angulo;
	public bool dragging;
	public AudioSource audiofonte;

	
	void OnMouseDown () {
		transform.Rotate(0,0,-angulo);
		if(audiofonte){
			audiofonte.Play();
		}
	}
	
	void OnMouseUp() {
		transform.Rotate(0,0,angulo);
		dragging = false;
		if(audiofonte){
			audiofonte.Stop();
		}
	}
	
	void OnMouseDrag() {
			dragging = true;
	}
}
