/*
 * Makes this object's sprite 70% opaque, with no colour tint, at start.
 */
using UnityEngine;

public class Alpha : MonoBehaviour {
	
	private SpriteRenderer sprite;
	
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		sprite.color = new Color(1f, 1f, 1f, 0.7f);
	}
}
