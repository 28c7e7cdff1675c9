using UnityEngine;

/// <summary>
/// Data read by EscolherCor: sprite choices indexed by colorId, and the curativo object they are
/// applied to.
/// </summary>
public class EnfermariaPaleta : MonoBehaviour {
	public Sprite[] opcoes;
	public GameObject curativo;
}
