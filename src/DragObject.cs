/*
 * Lets the player slide this object's parent sideways with the mouse. The cursor position is read
 * with screen y and z fixed at 0.
 */
using UnityEngine;

public class DragObject : MonoBehaviour
{
	private Vector3 offset;
	private Vector3 curScreenPoint;
	private Vector3 curPosition;
	
	void OnMouseDrag () {
		if(GetComponent<Collider2D>().enabled){
			curScreenPoint = new Vector3(Input.mousePosition.x, 0.0f, 0.0f);
			curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.parent.position = curPosition;
		}
	}
	
	void OnMouseDown () {
		if(GetComponent<Collider2D>().enabled){
			// Since screen y is 0 in both handlers, the world y of that point is the same each
			// time and cancels through offset. Only x follows the cursor, and the parent keeps its
			// height and the grab point stays under the cursor.
			offset = gameObject.transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0.0f, 0.0f));
		}
	}
	
	void OnMouseUp () {
		if(GetComponent<Collider2D>().enabled){
		}
	}
}
