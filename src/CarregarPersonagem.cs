/*
 * Spawns the selected character prefab from Resources/Personagens, named by the "personagem"
 * PlayerPrefs string, and places it at posicaoPersonagem with escalaPersonagem. MostrarPersonagem
 * swaps the shown character. It deactivates every object tagged Player, spawns the new prefab and
 * passes its CustomizarAparencia to VestiarioGUIController.
 */
using UnityEngine;

public class CarregarPersonagem : MonoBehaviour {

	public Vector3 posicaoPersonagem = new Vector3(3.628175f, -3.799507f, -10f);
	public Vector3 escalaPersonagem = new Vector3(1.2f, 1.2f, 1.2f);
	// Use this for initialization
	void Awake () 
	{
		string personagem = PlayerPrefs.GetString ("personagem");
		// With no stored choice, a default name is saved as the selection and its
		// "personagem"-prefixed key is set to 1.
		if (personagem == string.Empty) 
		{
			personagem = "Neymar";
			PlayerPrefs.SetString ("personagem", "Neymar");
			PlayerPrefs.SetInt ("personagemNeymar", 1);
		}
		GameObject personagemSelecionado = (GameObject) Instantiate (Resources.Load ("Personagens/" + personagem));
		personagemSelecionado.transform.position = posicaoPersonagem;
		personagemSelecionado.transform.localScale = escalaPersonagem;
	}
	
	public void MostrarPersonagem(string personagem)
	{
		foreach (GameObject p in GameObject.FindGameObjectsWithTag("Player")) 
		{
			p.SetActive (false);
		}
		GameObject personagemSelecionado = (GameObject) Instantiate (Resources.Load ("Personagens/" + personagem));
		gameObject.GetComponent<VestiarioGUIController>().AtualizarComponente(personagemSelecionado.GetComponent<CustomizarAparencia>());
		personagemSelecionado.transform.position = posicaoPersonagem;
		personagemSelecionado.transform.localScale = escalaPersonagem;
	}
}
