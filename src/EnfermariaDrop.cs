/*
 * Moves this drop zone between fixed x positions on y 1: -4.5 for Initial, -3.5 while an item is
 * dragged, -5 after an item is dropped.
 */
using UnityEngine;

public class EnfermariaDrop : MonoBehaviour
{
	public int quantidade;
	public GameObject nextDropGO;

	 public void Initial(){
		transform.position = new Vector3(-4.5f, 1f, 0f);
	}
	 public void DropEnabled(){
		transform.position = new Vector3(-3.5f, 1f, 0f);
	}
	 public void DropDisabled(){
		transform.position = new Vector3(-5f, 1f, 0f);
	}
}
