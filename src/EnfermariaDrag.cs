using UnityEngine;
using System.Collections;

/// <summary>
/// Handles one draggable item. While dragged, it follows the cursor and moves the drop area into
/// its active spot. On release, it is thrown toward (-3.5, 1) and destroyed a second later.
/// Touching dropCollider first destroys it at once and moves the drop area aside. Every handler
/// waits until preRequisito is null or destroyed, so items can be chained to be removed in order.
/// </summary>
public class EnfermariaDrag : MonoBehaviour
{
	public GameObject drop;
	public GameObject preRequisito;
	public AudioSource audioRemove;
	public Collider2D dropCollider;
	public static bool isMoving;
	public int fase;
	public float dropF;
	
	/// <summary>
	/// Caches the drop area component and the starting colour before any mouse event can use them;
	/// drop must carry an EnfermariaDrop.
	/// </summary>
	void Awake () {
		dropArea = drop.GetComponent<EnfermariaDrop>();
		tempcolor = renderer.material.color;
	}  
	
	private Vector3 screenPoint;
	private Vector3 offset;
	private Vector3 curScreenPoint;
	private Vector3 curPosition;
	private EnfermariaDrop dropArea;
	private float timer;
	private Color tempcolor;
	private Vector3 force;
	
	void OnMouseDrag () {
		if(GetComponent<Collider2D>().enabled && !preRequisito){
			// The point sits 20 pixels below the cursor at depth 1, so the item is drawn slightly
			// under the finger.
			curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y - 20.0f, 1.0f);
			curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			transform.position = curPosition;
			
			// Called every drag frame, so the drop area stays at its active spot while the item
			// moves.
			dropArea.DropEnabled();
		}
	}
	
	void OnMouseDown () {
		if(GetComponent<Collider2D>().enabled && !preRequisito){
			if(audioRemove){
				audioRemove.Play();
			}
			// Restores the colour read in Awake, undoing any tint applied to the material before
			// the grab.
			renderer.material.color = tempcolor;
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		}
	}
	
	void OnMouseUp () {
		if(!preRequisito){
			transform.parent = null;
	
			// Unlike the other handlers, release does not check the collider, only preRequisito.
			force = new Vector3(-3.5f, 1f, 0f) - transform.position;
			float forceX = 800.0f*force.x*Mathf.Pow(Mathf.Pow(force.x, 2.0f) + Mathf.Pow(force.y, 2.0f), 0.5f)/(Mathf.Pow(force.x, 2.0f) + Mathf.Pow(force.y, 2.0f));
			float forceY = Mathf.Pow( 800.0f*800.0f - Mathf.Pow(forceX, 2.0f) , 0.5f ) ;
			// The square root is never negative, so the sign is copied from force.y; e.g. an item
			// at (0.5, 4) gives force (-4, -3), so forceX -640 and forceY -480.
			if(force.y < 0f) forceY = -forceY;
			rigidbody2D.AddForce(new Vector2(forceX, forceY));
			
			StartCoroutine(DestruirVoador());
		}
	}
	
	IEnumerator DestruirVoador(){
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Only the assigned dropCollider counts; reaching it ends the item before the one-second timer
	/// does and parks the drop area out of the way.
	/// </summary>
	void OnTriggerEnter2D (Collider2D dropable){
		if(GetComponent<Collider2D>().enabled && dropable == dropCollider){
			Destroy(this.gameObject);
			dropArea.DropDisabled();
		}
	}
}
