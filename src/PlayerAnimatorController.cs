using UnityEngine;

/// <summary>
/// Remembers the character's pose when it wakes (its own transform and every one below it), so
/// that CorpoPosicaoOriginal can put it back.
/// </summary>
public class PlayerAnimatorController : MonoBehaviour {

	private Transform[] partes;
	private Vector3[] posicoes;
	private Quaternion[] rotacoes;
	private Vector3[] escalas;

	void Awake () {
		partes = GetComponentsInChildren<Transform>();
		posicoes = new Vector3[partes.Length];
		rotacoes = new Quaternion[partes.Length];
		escalas = new Vector3[partes.Length];
		for (int i = 0; i < partes.Length; i++) {
			posicoes[i] = partes[i].localPosition;
			rotacoes[i] = partes[i].localRotation;
			escalas[i] = partes[i].localScale;
		}
	}

	public void CorpoPosicaoOriginal () {
		for (int i = 0; i < partes.Length; i++) {
			partes[i].localPosition = posicoes[i];
			partes[i].localRotation = rotacoes[i];
			partes[i].localScale = escalas[i];
		}
	}
}
