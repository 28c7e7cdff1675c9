/*
 * Runs the locker-room screen as a single static instance: buttons send it preview, equip and
 * unlock requests, and it updates the shirt and character placards, the 3D character and the
 * purchase panel. Awake copies every button's data into arrays indexed by its ID and activates the
 * saved character, then CarregaPersonagem fills the placards once a Player-tagged object exists.
 * Purchases spend the PlayerPrefs "score" and store per-item unlock flags that the buttons read
 * back; DesbloquearItem must run before ConfirmarDesbloquearItem because it records which item
 * type is on sale.
 */
using UnityEngine;
using System.Collections;

public class VestiarioGUIController : MonoBehaviour {

	// Objects
	public static VestiarioGUIController instance;
	public UISprite camisaPlacaSprite;
	public UISprite personagemPlacaSprite;
	public UISprite itemDesbloquearSprite;
	
	public UILabel worldTitleLabel;
	public UILabel continentalTitleLabel;
	public UILabel nationalTitleLabel;
	public UILabel teamNameLabel;
	
	public UILabel bestWorldLabel;
	public UILabel worldCupLabel;
	public UILabel goalsLabel;
	public UILabel personagemNameLabel;
	public UILabel custoItemLabel;
	public UILabel itemNameLabel;
	
	
	public UICenterOnChild menuGrid;
	public UITweener painelComprar;
	
	// Botões
	public GameObject botaoDefinirPersonagem;
	public GameObject botaoDefinirUniforme;
	public GameObject botaoDefinirChuteira;
	public GameObject botaoDesbloquearPersonagem;
	public GameObject botaoDesbloquearUniforme;
	public GameObject botaoDesbloquearChuteira;
	
	// Variáveis
	private GameObject personagem;
	/// <summary>
	/// These hold the last previewed IDs; EscolherUniforme, EscolherChuteira and the purchase panel
	/// act on them, not on what is equipped.
	/// </summary>
	private int uniformeSelecionado;
	private int chuteiraSelecionada;
	private int personagemSelecionado;
	private int itemDesbloquearCusto;
	private int itemDesbloquearID;
	/// <summary>
	/// Set by DesbloquearItem and read by ConfirmarDesbloquearItem to pick which table and unlock
	/// key to use.
	/// </summary>
	private string itemTypeDesbloquear;
	/// <summary>
	/// Awake walks these lists; a null entry throws there, and the IDs the entries carry index the
	/// tables below.
	/// </summary>
	public VestiarioClickEventReceiver[] botoesUniforme = new VestiarioClickEventReceiver[79];
	public VestiarioClickEventReceiver[] botoesPersonagem = new VestiarioClickEventReceiver[4];
	public VestiarioClickEventReceiver[] botoesChuteira = new VestiarioClickEventReceiver[12];
	

	/// <summary>
	/// Tables hold 79 uniforms, 4 characters and 12 boots; an ID outside 0 to size-1 on any button
	/// throws IndexOutOfRangeException in Awake, and two buttons with the same ID leave the later
	/// one's values.
	/// </summary>
	private string[] iconeUniformes = new string[79];
	private int[] worldTitle = new int[79];
	private int[] continentalTitle = new int[79];
	private int[] nationalTitle = new int[79];
	private string[] teamName = new string[79];
	private int[] custoUniformes = new int[79];
	
	private string[] iconePersonagem = new string[4];
	private int[] bestWorldTitle = new int[4];
	private int[] worldCupTitle = new int[4];
	private int[] goalsTitle = new int[4];
	private string[] personagemNomeTitle = new string[4];
	private int[] custoPersonagens = new int[4];
	
	private string[] iconeChuteira = new string[12];
	private int[] custoChuteira = new int[12];
		
	
	public GameObject menuPersonagem;
	public GameObject menuUniforme;
	public GameObject menuChuteira;
	
	public GameObject subMenuPersonagem;
	public GameObject subMenuUniforme;
	public GameObject subMenuChuteira;
	
	public GameObject[] personagens;
	
	void Awake(){
		// Set first so the buttons' Start methods, which run after all Awake calls, find the
		// instance.
		instance = this;
		
		foreach(VestiarioClickEventReceiver entrada in botoesUniforme){
			iconeUniformes[entrada.uniformeID]=entrada.gameObject.GetComponent<UISprite>().spriteName;
			worldTitle[entrada.uniformeID]=entrada.worldTitle;
			continentalTitle[entrada.uniformeID]=entrada.continentalTitle;
			nationalTitle[entrada.uniformeID]=entrada.nationalTitle;
			teamName[entrada.uniformeID]=entrada.teamName;
			custoUniformes[entrada.uniformeID]=entrada.custoItem;
		}
		foreach(VestiarioClickEventReceiver entrada in botoesPersonagem){
			iconePersonagem[entrada.personagemID]=entrada.gameObject.GetComponent<UISprite>().spriteName;
			bestWorldTitle[entrada.personagemID]=entrada.bestWorldTitle;
			worldCupTitle[entrada.personagemID]=entrada.worldCupTitle;
			goalsTitle[entrada.personagemID]=entrada.goalsTitle;
			personagemNomeTitle[entrada.personagemID]=entrada.nickname;
			custoPersonagens[entrada.personagemID]=entrada.custoItem;
		}
		foreach(VestiarioClickEventReceiver entrada in botoesChuteira){
			iconeChuteira[entrada.chuteiraID]=entrada.gameObject.GetComponent<UISprite>().spriteName;
			custoChuteira[entrada.chuteiraID]=entrada.custoItem;
		}
		
		// GetString returns an empty string when the key is absent, so a first run saves the
		// default character name and marks it unlocked under "personagem" plus that name, the same
		// key pattern OnClick and ConfirmarDesbloquearItem use.
		var personagensSalvos = PlayerPrefs.GetString("personagem");
		if(personagensSalvos==string.Empty){
			personagensSalvos="Neymar";
			PlayerPrefs.SetString("personagem","Neymar");
			PlayerPrefs.SetInt("personagemNeymar",1);
		}
		
		// Only characters matching the saved name are switched on here; the rest keep their scene
		// state.
		foreach(GameObject entrada in personagens){
			if(entrada.GetComponent<CustomizarAparencia>().personagem==personagensSalvos){
				entrada.SetActive(true);
			}
		}
		// The coroutine runs up to its first yield now, so if a Player-tagged object already
		// exists, personagem is set before any button's Start calls nomePersonagem.
		StartCoroutine(CarregaPersonagem());
	}
	
	/// <summary>
	/// Polls the centered menu each frame; the activeSelf check makes each switch happen once per
	/// change, and all six equip and unlock buttons are hidden so one from another category does
	/// not linger until an item is clicked.
	/// </summary>
	void Update(){
		if(menuGrid.centeredObject == menuPersonagem){
		    if(!subMenuPersonagem.activeSelf){
			 subMenuPersonagem.SetActive(true);
			 subMenuUniforme.SetActive(false);
			 subMenuChuteira.SetActive(false);
			 
			 botaoDefinirChuteira.SetActive(false);
			 botaoDefinirPersonagem.SetActive(false);
			 botaoDefinirUniforme.SetActive(false);
			 botaoDesbloquearChuteira.SetActive(false);
			 botaoDesbloquearPersonagem.SetActive(false);
			 botaoDesbloquearUniforme.SetActive(false);
			 
			}
		}
		if(menuGrid.centeredObject == menuUniforme){
		    if(!subMenuUniforme.activeSelf){
			 subMenuPersonagem.SetActive(false);
			 subMenuUniforme.SetActive(true);
			 subMenuChuteira.SetActive(false);
			 
			 botaoDefinirChuteira.SetActive(false);
			 botaoDefinirPersonagem.SetActive(false);
			 botaoDefinirUniforme.SetActive(false);
			 botaoDesbloquearChuteira.SetActive(false);
			 botaoDesbloquearPersonagem.SetActive(false);
			 botaoDesbloquearUniforme.SetActive(false);
			}
		}
		if(menuGrid.centeredObject == menuChuteira){
		    if(!subMenuChuteira.activeSelf){
			 subMenuPersonagem.SetActive(false);
			 subMenuUniforme.SetActive(false);
			 subMenuChuteira.SetActive(true);
			 
			 botaoDefinirChuteira.SetActive(false);
			 botaoDefinirPersonagem.SetActive(false);
			 botaoDefinirUniforme.SetActive(false);
			 botaoDesbloquearChuteira.SetActive(false);
			 botaoDesbloquearPersonagem.SetActive(false);
			 botaoDesbloquearUniforme.SetActive(false);
			}
		}
	}
	
	public void TrocarCamisaPlaca(int uniformeID){
		camisaPlacaSprite.spriteName=iconeUniformes[uniformeID];
	}
	public void TrocarPersonagemPlaca(int personagemID){
		personagemPlacaSprite.spriteName=iconePersonagem[personagemID];
	}
	public void SetTitleLabels(int world, int continental, int national, string name){
		worldTitleLabel.text=world.ToString();
		continentalTitleLabel.text=continental.ToString();
		nationalTitleLabel.text=national.ToString();
		teamNameLabel.text=name;
	}
	
	/// <summary>
	/// Only previews on the model and remembers the ID; nothing is equipped until EscolherUniforme
	/// runs.
	/// </summary>
	public void TrocarUniforme(int uniformeID){
		personagem.GetComponent<CustomizarAparencia>().MudarRoupa(uniformeID);
		uniformeSelecionado=uniformeID;
	}
	public void TrocarChuteira(int chuteiraID){
		personagem.GetComponent<CustomizarAparencia>().MudarChuteira(chuteiraID);
		chuteiraSelecionada=chuteiraID;
		
	}
	
	/// <summary>
	/// Equips the last previewed uniform, not the saved one, and plays the celebration trigger.
	/// </summary>
	public void EscolherUniforme(){
		personagem.GetComponent<CustomizarAparencia>().EquiparRoupa(uniformeSelecionado);
		personagem.GetComponent<Animator>().SetTrigger("Comemoracao1");
		
	}
	
	public void EscolherChuteira(){
		personagem.GetComponent<CustomizarAparencia>().EquiparChuteira(chuteiraSelecionada);
		personagem.GetComponent<Animator>().SetTrigger("Comemoracao1");
	}
	
	/// <summary>
	/// While personagem is null it looks up the Player-tagged object, waits 0.01 s and starts a
	/// fresh copy of itself, so the search repeats until one appears. Once set, the next run reads
	/// the character ID from CustomizarAparencia and the uniform ID from "&lt;name&gt;_roupa0" (0
	/// if unsaved), then fills both placards from the Awake tables. Even when found on the first
	/// try, the fill happens one 0.01 s wait later.
	/// </summary>
	IEnumerator CarregaPersonagem(){
	
	if(personagem==null){
		personagem = GameObject.FindGameObjectWithTag("Player");
		
		yield return new WaitForSeconds(0.01f);
		StartCoroutine(CarregaPersonagem());
	} else {
		
		personagemSelecionado=personagem.GetComponent<CustomizarAparencia>().personagemID;
		uniformeSelecionado=PlayerPrefs.GetInt(personagem.GetComponent<CustomizarAparencia>().personagem+"_roupa0");
		
		TrocarCamisaPlaca(uniformeSelecionado);
		TrocarPersonagemPlaca(personagemSelecionado);
		SetTitleLabels(worldTitle[uniformeSelecionado], continentalTitle[uniformeSelecionado], nationalTitle[uniformeSelecionado], teamName[uniformeSelecionado]);
		setPersonagemLabel(bestWorldTitle[personagemSelecionado], worldCupTitle[personagemSelecionado], goalsTitle[personagemSelecionado], personagemNomeTitle[personagemSelecionado]);
		
		
	   }
	}
	
	/// <summary>
	/// Shows the equip button when unlocked and the unlock button otherwise, so exactly one of the
	/// pair is active after a call.
	/// </summary>
	public void MostrarBotaoEscolherPersonagem(bool desbloqueado){
		if(desbloqueado){
		    botaoDefinirPersonagem.SetActive(true);
			botaoDesbloquearPersonagem.SetActive(false);
		} else {
			botaoDefinirPersonagem.SetActive(false);
			botaoDesbloquearPersonagem.SetActive(true);
		}
		
	}
	public void MostrarBotaoEscolherUniforme(bool desbloqueado){
		if(desbloqueado){
		    botaoDefinirUniforme.SetActive(true);
			botaoDesbloquearUniforme.SetActive(false);
		} else {
			botaoDefinirUniforme.SetActive(false);
			botaoDesbloquearUniforme.SetActive(true);
		}
		
	}
	public void MostrarBotaoEscolherChuteira(bool desbloqueado){
		if(desbloqueado){
		    botaoDefinirChuteira.SetActive(true);
			botaoDesbloquearChuteira.SetActive(false);
		} else {
			botaoDefinirChuteira.SetActive(false);
			botaoDesbloquearChuteira.SetActive(true);
		}
		
	}
	
		
	/// <summary>
	/// Puts every active character into idle, waits 0.1 s, then keeps only the chosen object
	/// active, resets its outfit and pose and makes it the current personagem;
	/// personagemSelecionado changes before the wait.
	/// </summary>
	public IEnumerator CarregarNovoPersonagem(GameObject personagemEscolhido, int IDPersonagem){
		personagemSelecionado=IDPersonagem;
		
		foreach(GameObject entrada in personagens){
			if(entrada.activeSelf){
				entrada.GetComponent<Animator>().SetTrigger("IdleNow");
			}	
		}
		
		yield return new WaitForSeconds(0.1f);
		
		foreach(GameObject entrada in personagens){
			if(entrada != personagemEscolhido){
				entrada.SetActive(false);
				
			} else {
				entrada.SetActive(true);
				entrada.GetComponent<CustomizarAparencia>().RoupaOriginal();
				entrada.GetComponent<PlayerAnimatorController>().CorpoPosicaoOriginal();
				personagem = entrada;
				// personagem is already set here, so CarregaPersonagem refreshes the placards at
				// once without waiting.
				StartCoroutine(CarregaPersonagem());
			}
		}
	}
	
	/// <summary>
	/// Saves the name from personagem, the character CarregarNovoPersonagem last activated, which
	/// Awake reads back to choose the active character.
	/// </summary>
	public void DefinirPersonagem(GameObject personagemEscolhido){
		PlayerPrefs.SetString("personagem",personagem.GetComponent<CustomizarAparencia>().personagem);
		personagem.GetComponent<Animator>().SetTrigger("Comemoracao1");
	}
	
	/// <summary>
	/// Makes this character the one the locker room previews, equips and labels.
	/// </summary>
	public void AtualizarComponente(CustomizarAparencia aparencia){
		personagem = aparencia.gameObject;
		// With personagem non-null, CarregaPersonagem skips its search and fills the placards
		// immediately.
		StartCoroutine(CarregaPersonagem());
	}
	
	/// <summary>
	/// The returned name prefixes PlayerPrefs keys such as "&lt;name&gt;_roupa0"; personagem must
	/// be set or this throws.
	/// </summary>
	public string nomePersonagem(){
		return personagem.GetComponent<CustomizarAparencia>().personagem;
	}
	
	/// <summary>
	/// Goals get a trailing plus: 400 shows as "400+".
	/// </summary>
	public void setPersonagemLabel(int bestPlayer, int worldCup, int goals, string nickname){
		bestWorldLabel.text = bestPlayer.ToString();
		worldCupLabel.text = worldCup.ToString();
		goalsLabel.text = goals.ToString()+"+";
		personagemNameLabel.text = nickname;
	}
	
	/// <summary>
	/// Records the type for ConfirmarDesbloquearItem and fills the purchase panel from the tables
	/// at the current selection, e.g. uniform 12 shows iconeUniformes[12], custoUniformes[12] and
	/// teamName[12]; boots always get a fixed caption. Any other type string only records the type
	/// and opens nothing.
	/// </summary>
	public void DesbloquearItem(string itemType){
		itemTypeDesbloquear = itemType;
		if(itemType == "Uniforme"){
			itemDesbloquearSprite.spriteName = iconeUniformes[uniformeSelecionado];
			custoItemLabel.text = custoUniformes[uniformeSelecionado].ToString();
			itemNameLabel.text = teamName[uniformeSelecionado];
			painelComprar.gameObject.SetActive(true);
			painelComprar.PlayForward();
		}
		if(itemType == "Personagem"){
			itemDesbloquearSprite.spriteName = iconePersonagem[personagemSelecionado];
			custoItemLabel.text = custoPersonagens[personagemSelecionado].ToString();
			itemNameLabel.text = personagemNomeTitle[personagemSelecionado];
			painelComprar.gameObject.SetActive(true);
			painelComprar.PlayForward();
		}
		if(itemType == "Chuteira"){
			itemDesbloquearSprite.spriteName = iconeChuteira[chuteiraSelecionada];
			custoItemLabel.text = custoChuteira[chuteiraSelecionada].ToString();
			itemNameLabel.text = "Kick boots";
			painelComprar.gameObject.SetActive(true);
			painelComprar.PlayForward();
		}
	}
	
	/// <summary>
	/// Each branch buys only when the cost is at most the saved score: score 30 and cost 25 leave
	/// 5, set the item's flag to 1, tween the panel back and show the equip button; cost 40 instead
	/// loads the "Loja2" scene with a black fade and leaves the score unchanged. The flag keys
	/// match those OnClick reads, and the score is the one GolObject raises after a goal.
	/// </summary>
	public void ConfirmarDesbloquearItem(){
		int score = PlayerPrefs.GetInt("score");
		if(itemTypeDesbloquear=="Uniforme"){
			if(custoUniformes[uniformeSelecionado]<=score){
				int restante = score - custoUniformes[uniformeSelecionado];
				PlayerPrefs.SetInt("score",restante);
				PlayerPrefs.SetInt("Uniforme"+uniformeSelecionado, 1);
				painelComprar.PlayReverse();
				MostrarBotaoEscolherUniforme(true);
				
			} else {
				AutoFade.LoadLevel("Loja2", 0.2f, 0.2f, Color.black);
			}
		}
		if(itemTypeDesbloquear=="Chuteira"){
			if(custoChuteira[chuteiraSelecionada]<=score){
				int restante = score - custoChuteira[chuteiraSelecionada];
				PlayerPrefs.SetInt("score",restante);
				PlayerPrefs.SetInt("Chuteira"+chuteiraSelecionada,1);
				painelComprar.PlayReverse();
				MostrarBotaoEscolherChuteira(true);
			} else {
				AutoFade.LoadLevel("Loja2", 0.2f, 0.2f, Color.black);
			}
		}
		if(itemTypeDesbloquear=="Personagem"){
			if(custoPersonagens[personagemSelecionado]<=score){
				int restante = score - custoPersonagens[personagemSelecionado];
				PlayerPrefs.SetInt("score",restante);
				// The character flag is keyed by the loaded model's name, while the price above
				// comes from personagemSelecionado.
				PlayerPrefs.SetInt("personagem"+personagem.GetComponent<CustomizarAparencia>().personagem,1);
				painelComprar.PlayReverse();
				MostrarBotaoEscolherPersonagem(true);
			} else {
				AutoFade.LoadLevel("Loja2", 0.2f, 0.2f, Color.black);
			}
		}
	}
	
}
