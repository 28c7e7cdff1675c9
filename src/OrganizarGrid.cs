/*
 * Calls Reposition once at Start on the assigned UIGrid to lay out its children.
 */
using UnityEngine;

public class OrganizarGrid : MonoBehaviour {

	public UIGrid grid;

	void Start () {
		grid.Reposition();	
	}
}
