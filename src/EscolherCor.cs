/*
 * Colour swatch under an EnfermariaPaleta parent. Pressing swaps the curativo sprite to
 * opcoes[colorId] and enlarges the swatch by 0.2. Releasing shrinks it back and moves the whole
 * parent palette to (-1, -50, -8).
 */
using UnityEngine;

public class EscolherCor : MonoBehaviour {
	public int colorId;
	
	private GameObject curativo;
	private SpriteRenderer curativoSprite;
	
	void Awake()
	{
		// The parent must carry EnfermariaPaleta with curativo set, because Awake caches its
		// SpriteRenderer here.
		curativo = transform.parent.GetComponent<EnfermariaPaleta>().curativo;
		curativoSprite = curativo.GetComponent<SpriteRenderer>();
	}
	
	void OnMouseDown()
	{ 
		curativoSprite.sprite = transform.parent.GetComponent<EnfermariaPaleta>().opcoes[colorId];
		transform.localScale += new Vector3(0.2f, 0.2f, 0);
	}
	
	void OnMouseUp()
	{	
		transform.localScale -= new Vector3(0.2f, 0.2f, 0);
		gameObject.transform.parent.position = new Vector3(-1f, -50, -8);
	}
}
