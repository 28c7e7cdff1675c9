using UnityEngine;

/// <summary>
/// This turns its own renderer on whenever the parent's is on, and never turns it off.
/// </summary>
public class JoelheiraFundo : MonoBehaviour {
	
	void Update(){
		if(!gameObject.transform.parent.renderer.enabled){
		} else {
		// Caso pai esteja ativado, ative o objeto
			if(!renderer.enabled){
				renderer.enabled = true;
			}
		}
	}
}
