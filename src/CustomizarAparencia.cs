/*
 * Shows, previews, saves and restores a character's outfit through eleven renderers and
 * PlayerPrefs keys built from personagem plus _roupaN. Awake and RoupaOriginal draw the saved
 * look. MudarRoupa and MudarChuteira only swap sprites on screen. EquiparRoupa and EquiparChuteira
 * only write the keys. So a preview followed by RoupaOriginal without an Equipar call returns to
 * the last saved outfit, and an Equipar call alone changes nothing visible until the sprites are
 * redrawn.
 */
using UnityEngine;

public class CustomizarAparencia : MonoBehaviour
{
	/// <summary>
	/// Must hold at least eleven renderers, since index 10 is used, and the order matters because
	/// each index is tied to one part array and one key.
	/// </summary>
	public SpriteRenderer[] original;
	
	public Sprite[] corpo;
	public Sprite[] bracod;
	public Sprite[] calcao;
	public Sprite[] calcaod;
	public Sprite[] meiaod;
	public Sprite[] chuteirad;
	public Sprite[] chuteirae;
	public Sprite[] gola;
	
	public string personagem;
	public int personagemID;
	private int cont;
	/// <summary>
	/// Paired slots share one array: 1 and 2 use bracod, 4 and 5 calcaod, 6 and 7 meiaod, so both
	/// sides show the same sprite type with separately saved indices.
	/// </summary>
	void Awake () {
		original[0].GetComponent<SpriteRenderer>().sprite = corpo[PlayerPrefs.GetInt(personagem + "_roupa0")];
		original[1].GetComponent<SpriteRenderer>().sprite = bracod[PlayerPrefs.GetInt(personagem + "_roupa1")];
		original[2].GetComponent<SpriteRenderer>().sprite = bracod[PlayerPrefs.GetInt(personagem + "_roupa2")];
		original[3].GetComponent<SpriteRenderer>().sprite = calcao[PlayerPrefs.GetInt(personagem + "_roupa3")];
		original[4].GetComponent<SpriteRenderer>().sprite = calcaod[PlayerPrefs.GetInt(personagem + "_roupa4")];
		original[5].GetComponent<SpriteRenderer>().sprite = calcaod[PlayerPrefs.GetInt(personagem + "_roupa5")];
		original[6].GetComponent<SpriteRenderer>().sprite = meiaod[PlayerPrefs.GetInt(personagem + "_roupa6")];
		original[7].GetComponent<SpriteRenderer>().sprite = meiaod[PlayerPrefs.GetInt(personagem + "_roupa7")];
		original[8].GetComponent<SpriteRenderer>().sprite = chuteirad[PlayerPrefs.GetInt(personagem + "_roupa8")];
		original[9].GetComponent<SpriteRenderer>().sprite = chuteirae[PlayerPrefs.GetInt(personagem + "_roupa9")];
		// The collar takes its index from the _roupa0 key, the same one the body uses, so body and
		// collar always load with matching indices.
		original[10].GetComponent<SpriteRenderer>().sprite = gola[PlayerPrefs.GetInt(personagem + "_roupa0")];
	}
	
	/// <summary>
	/// Uses one idRoupa for every clothing slot except the boots at 8 and 9. Every array it touches
	/// must hold more than idRoupa entries, or the call throws partway and leaves the earlier slots
	/// already changed.
	/// </summary>
	public void MudarRoupa(int idRoupa){
		original[0].GetComponent<SpriteRenderer>().sprite = corpo[idRoupa];
		original[1].GetComponent<SpriteRenderer>().sprite = bracod[idRoupa];
		original[2].GetComponent<SpriteRenderer>().sprite = bracod[idRoupa];
		original[3].GetComponent<SpriteRenderer>().sprite = calcao[idRoupa];
		original[4].GetComponent<SpriteRenderer>().sprite = calcaod[idRoupa];
		original[5].GetComponent<SpriteRenderer>().sprite = calcaod[idRoupa];
		original[6].GetComponent<SpriteRenderer>().sprite = meiaod[idRoupa];
		original[7].GetComponent<SpriteRenderer>().sprite = meiaod[idRoupa];
		original[10].GetComponent<SpriteRenderer>().sprite = gola[idRoupa];
	}
	
	/// <summary>
	/// Writes the same idRoupa to every clothing key. Slots that show an outfit together therefore
	/// always load back as a matching set.
	/// </summary>
	public void EquiparRoupa(int idRoupa){
		PlayerPrefs.SetInt(personagem + "_roupa0", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa1", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa2", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa3", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa4", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa5", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa6", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa7", idRoupa);
		PlayerPrefs.SetInt(personagem + "_roupa10", idRoupa);
	}
	/// <summary>
	/// Previews one boot index on both feet; the saved keys stay untouched.
	/// </summary>
	public void MudarChuteira(int idChuteira){
		original[8].GetComponent<SpriteRenderer>().sprite = chuteirad[idChuteira];
		original[9].GetComponent<SpriteRenderer>().sprite = chuteirae[idChuteira];
	}
	
	/// <summary>
	/// Both foot keys get the same value, matching the single index MudarChuteira previews.
	/// </summary>
	public void EquiparChuteira(int idChuteira){
		PlayerPrefs.SetInt(personagem + "_roupa8", idChuteira);
		PlayerPrefs.SetInt(personagem + "_roupa9", idChuteira);
	}
	
	/// <summary>
	/// Reads the same keys and arrays as Awake, so it can be called after any preview to show the
	/// saved outfit again.
	/// </summary>
	public void RoupaOriginal(){
		original[0].GetComponent<SpriteRenderer>().sprite = corpo[PlayerPrefs.GetInt(personagem + "_roupa0")];
		original[1].GetComponent<SpriteRenderer>().sprite = bracod[PlayerPrefs.GetInt(personagem + "_roupa1")];
		original[2].GetComponent<SpriteRenderer>().sprite = bracod[PlayerPrefs.GetInt(personagem + "_roupa2")];
		original[3].GetComponent<SpriteRenderer>().sprite = calcao[PlayerPrefs.GetInt(personagem + "_roupa3")];
		original[4].GetComponent<SpriteRenderer>().sprite = calcaod[PlayerPrefs.GetInt(personagem + "_roupa4")];
		original[5].GetComponent<SpriteRenderer>().sprite = calcaod[PlayerPrefs.GetInt(personagem + "_roupa5")];
		original[6].GetComponent<SpriteRenderer>().sprite = meiaod[PlayerPrefs.GetInt(personagem + "_roupa6")];
		original[7].GetComponent<SpriteRenderer>().sprite = meiaod[PlayerPrefs.GetInt(personagem + "_roupa7")];
		original[8].GetComponent<SpriteRenderer>().sprite = chuteirad[PlayerPrefs.GetInt(personagem + "_roupa8")];
		original[9].GetComponent<SpriteRenderer>().sprite = chuteirae[PlayerPrefs.GetInt(personagem + "_roupa9")];
		original[10].GetComponent<SpriteRenderer>().sprite = gola[PlayerPrefs.GetInt(personagem + "_roupa0")];
	}
}
