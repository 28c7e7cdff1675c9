/*
 * Inspector data only: a set of sprite renderers and a chosen index, with no behaviour of its own.
 */
using UnityEngine;

public class EnfermariaOpcoesCurativo : MonoBehaviour {
	
	public SpriteRenderer[] opcoes;
	public int escolha;
	
}
