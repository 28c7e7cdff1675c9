/*
 * Dresses a character once, on Awake. Each of the ten renderers in original gets a sprite from its
 * own part array. The index comes from PlayerPrefs under the personagem prefix plus _roupa0 to
 * _roupa9.
 */
using UnityEngine;

public class CustomCharacter : MonoBehaviour {

	public SpriteRenderer[] original;
	public Sprite[] corpo;
	public Sprite[] bracod;
	public Sprite[] bracoe;
	public Sprite[] calcao;
	public Sprite[] calcaod;
	public Sprite[] calcaoe;
	public Sprite[] meiaod;
	public Sprite[] meiaoe;
	public Sprite[] chuteirad;
	public Sprite[] chuteirae;
	public string personagem;
	private int cont;

	void Awake () {
		// A key never saved reads as 0, so each part array needs at least one sprite. A saved
		// index at or past an array's length throws here and stops the remaining parts from being
		// set.
		original[0].GetComponent<SpriteRenderer>().sprite = corpo[PlayerPrefs.GetInt(personagem + "_roupa0")];
		original[1].GetComponent<SpriteRenderer>().sprite = bracod[PlayerPrefs.GetInt(personagem + "_roupa1")];
		original[2].GetComponent<SpriteRenderer>().sprite = bracoe[PlayerPrefs.GetInt(personagem + "_roupa2")];
		original[3].GetComponent<SpriteRenderer>().sprite = calcao[PlayerPrefs.GetInt(personagem + "_roupa3")];
		original[4].GetComponent<SpriteRenderer>().sprite = calcaod[PlayerPrefs.GetInt(personagem + "_roupa4")];
		original[5].GetComponent<SpriteRenderer>().sprite = calcaoe[PlayerPrefs.GetInt(personagem + "_roupa5")];
		original[6].GetComponent<SpriteRenderer>().sprite = meiaod[PlayerPrefs.GetInt(personagem + "_roupa6")];
		original[7].GetComponent<SpriteRenderer>().sprite = meiaoe[PlayerPrefs.GetInt(personagem + "_roupa7")];
		original[8].GetComponent<SpriteRenderer>().sprite = chuteirad[PlayerPrefs.GetInt(personagem + "_roupa8")];
		original[9].GetComponent<SpriteRenderer>().sprite = chuteirae[PlayerPrefs.GetInt(personagem + "_roupa9")];
	}
}
