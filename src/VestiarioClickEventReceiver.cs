/*
 * Holds one locker-room item's data (IDs, title counts, names, cost) for VestiarioGUIController,
 * which copies it into tables in its Awake, and turns clicks into controller calls chosen by
 * clickType. Start queries the shared instance, so the controller's Awake must run first; unlock
 * state comes from PlayerPrefs flags.
 */
using UnityEngine;

public class VestiarioClickEventReceiver : MonoBehaviour {

	public ClickType clickType;
	public int worldTitle;
	public int continentalTitle;
	public int nationalTitle;
   	
	public int uniformeID;
	public GameObject personagem;
	public int personagemID;
	public int chuteiraID;
	
	public string teamName;
	public int bestWorldTitle;
	public int worldCupTitle;
	public int goalsTitle;
	public string nickname;
	
	public int custoItem;
	private VestiarioGUIController vestiarioGUI;
	
	void Start () {
		vestiarioGUI = VestiarioGUIController.instance;
		
		// The key is the current character's name plus "_roupa0"; a missing key reads as 0, so
		// with nothing saved the uniform 0 button fills the placard.
		if(PlayerPrefs.GetInt(vestiarioGUI.nomePersonagem()+"_roupa0")==uniformeID){
			  vestiarioGUI.TrocarCamisaPlaca(uniformeID);
			  
			  vestiarioGUI.SetTitleLabels(worldTitle, continentalTitle, nationalTitle, teamName);
		   }
		
}
    
	/// <summary>
	/// Repeats Start's check so the placard can be refreshed after a different character is loaded.
	/// </summary>
	public void CarregouPersonagem(){
	  if(PlayerPrefs.GetInt(vestiarioGUI.nomePersonagem()+"_roupa0")==uniformeID){
		  vestiarioGUI.TrocarCamisaPlaca(uniformeID);
		  
		  vestiarioGUI.SetTitleLabels(worldTitle, continentalTitle, nationalTitle, teamName);
		}
		
	}
	
	public void OnClick () {
		switch (clickType) {
			case ClickType.EscolherTime:
                vestiarioGUI.TrocarCamisaPlaca(uniformeID);
			    vestiarioGUI.SetTitleLabels(worldTitle, continentalTitle, nationalTitle, teamName);
				vestiarioGUI.TrocarUniforme(uniformeID);
				// A flag of 1 under "Uniforme" plus the ID (uniform 12 reads "Uniforme12") means
				// bought and shows the equip button; any other value shows the unlock button.
				if(PlayerPrefs.GetInt("Uniforme"+uniformeID.ToString())==1){
					vestiarioGUI.MostrarBotaoEscolherUniforme(true);
				} else {
					vestiarioGUI.MostrarBotaoEscolherUniforme(false);
				}
				break;
			case ClickType.DefinirUniforme:
				vestiarioGUI.EscolherUniforme();
				break;
			case ClickType.DesbloquearUniforme:
				vestiarioGUI.DesbloquearItem("Uniforme");
				break;
			
			
			case ClickType.EscolherPersonagem:
			    StartCoroutine(vestiarioGUI.CarregarNovoPersonagem(personagem,personagemID));
                // This check runs right away, while the coroutine above is still in its 0.1-second
                // wait, and reads the name from this button's own character object.
                if(PlayerPrefs.GetInt("personagem"+personagem.GetComponent<CustomizarAparencia>().personagem)==1){
					vestiarioGUI.MostrarBotaoEscolherPersonagem(true);
				} else {
					vestiarioGUI.MostrarBotaoEscolherPersonagem(false);
				}
				break;
				
			case ClickType.DefinirPersonagem:
				vestiarioGUI.DefinirPersonagem(personagem);
				break;
			
			case ClickType.DesbloquearPersonagem:
				vestiarioGUI.DesbloquearItem("Personagem");
				break;
			
			
			case ClickType.EscolherChuteira:
                vestiarioGUI.TrocarChuteira(chuteiraID);
				if(PlayerPrefs.GetInt("Chuteira"+chuteiraID.ToString())==1){
					vestiarioGUI.MostrarBotaoEscolherChuteira(true);
				} else {
					vestiarioGUI.MostrarBotaoEscolherChuteira(false);
				}
				break;
			case ClickType.DefinirChuteira:
				vestiarioGUI.EscolherChuteira();
				break;
			case ClickType.DesbloquearChuteira:
				vestiarioGUI.DesbloquearItem("Chuteira");
				break;
				
			
			
			case ClickType.ConfirmarDesbloqueio:
				vestiarioGUI.ConfirmarDesbloquearItem();
				break;
		}
	}
}
