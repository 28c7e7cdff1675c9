/*
 * Draws the scoreboard and the bottom menu with immediate-mode GUI, and places scene objects
 * relative to screen size. Update copies the "score" preference into a field each frame. OnGUI
 * draws that score in a font sized from the static fontsize, which PlacarPonto lets other classes
 * change. Four of the six bottom buttons show a bar filled from a stored fraction, and
 * descontaProgresso lowers those fractions in step with elapsed real time, repeating every ten
 * seconds. The buttons load scenes through AutoFade.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class UserGUI : MonoBehaviour {
	
	/// <summary>
	/// Cached from PlayerPrefs in Update, so OnGUI avoids reading preferences twice per draw.
	/// </summary>
	private int score;

	public GUISkin placarSkin;
	public GUISkin skinBotoesInferiores;
	public bool mostrarBotoesInferiores = true;
	/// <summary>
	/// Index i matches botaoPosicaoX[i] and botaoPosicaoY[i] and the i-th button in OnGUI.
	/// </summary>
	public Texture2D[] texturaBotoes = new Texture2D[6];
	public Texture bolaOuro;

	private float[] botaoPosicaoX = new float[6];
	private float[] botaoPosicaoY = new float[6];
	private float botaoLargura;
	private float botaoAltura;

	public GameObject[] botoesEsquerda;
	public GameObject botaoDireitaTopo;
	public GameObject botaoDireitaEmbaixo;
	public GameObject botaoEsquerdaTopo;
	public GameObject botaoEsquerdaEmbaixo;
	public GameObject colliderPlacar;

	/// <summary>
	/// Static, so it is shared by every instance. Start resets it to 55.
	/// </summary>
	public static int fontsize;

	public Texture2D emptyTex;
	public Texture2D fullTex;

	public Texture backgroundA;

	void Awake() {
		StartCoroutine (descontaProgresso ());

		// Positions are scaled from a 768-wide reference using integer arithmetic before the float
		// store. At width 1536, the button is 220 wide and x[0] is 68, and the buttons sit 118
		// reference units apart.
		botaoLargura = Screen.width*110/768;
		// The height is derived from screen width, not height, so the button keeps its shape on
		// any aspect ratio.
		botaoAltura = Screen.width*140/1024;
		botaoPosicaoX [0] = Screen.width*34/768;
		botaoPosicaoY [0] = Screen.height*930/1024;
		botaoPosicaoX [1] = Screen.width*152/768;
		botaoPosicaoY [1] = Screen.height*930/1024;
		botaoPosicaoX [2] = Screen.width*270/768;
		botaoPosicaoY [2] = Screen.height*930/1024;
		botaoPosicaoX [3] = Screen.width*388/768;
		botaoPosicaoY [3] = Screen.height*930/1024;
		botaoPosicaoX [4] = Screen.width*506/768;
		botaoPosicaoY [4] = Screen.height*930/1024;
		botaoPosicaoX [5] = Screen.width*624/768;
		botaoPosicaoY [5] = Screen.height*930/1024;
	}

	void OnLevelWasLoaded() {
		Resources.UnloadUnusedAssets ();
	}
	
	void OnGUI()
	{
		GUI.skin = placarSkin;

		int fontePlacar;
		
		// The size offset is picked by screen height. At height 768 with fontsize 55 this gives
		// 20, and Ponto's peak of 75 gives 40.
		if(Screen.height < 400)
			fontePlacar = fontsize-46; // OUYA
		else if(Screen.height < 600)
			fontePlacar = fontsize-42;
		else if(Screen.height < 1000)
			fontePlacar = fontsize-35;
		else
			fontePlacar = fontsize-20; // iPad
		
		GUI.skin.label.fontSize = fontePlacar;

		GUI.contentColor = Color.black;
		// The black copy is drawn first, 2 pixels to the right and slightly lower than the white
		// copy, so it shows as a shadow. The x position clears the margin, 10 pixels and the coin
		// icon's width.
		GUI.Label (new Rect ((Screen.width*30/768)+(10)+(Screen.height*38/1024)+2, (Screen.height*-58/768), Screen.width*400/1024, Screen.height*160/768), score.ToString ());

		GUI.contentColor = Color.white;
		GUI.Label (new Rect ((Screen.width*30/768)+(10)+(Screen.height*38/1024), (Screen.height*-60/768), Screen.width*400/1024, Screen.height*160/768), score.ToString ());
		// The coin icon is a square with side height*38/1024.
		GUI.DrawTexture (new Rect (Screen.width*30/768, Screen.height*15/768, Screen.height*38/1024, Screen.height*38/1024), bolaOuro);

		if (mostrarBotoesInferiores) {
				GUI.skin = skinBotoesInferiores;
				GUI.skin.button.fontSize = 10;
				GUI.skin.label.fontSize = 10;

				if (GUI.Button (new Rect (botaoPosicaoX [0], botaoPosicaoY [0], botaoLargura, botaoAltura), texturaBotoes [0])) {
						AutoFade.LoadLevel ("CT", 0.5f, 0.5f, Color.white);
				}
				GUI.contentColor = Color.white;
				// The outer group clips to the button, shifted up by 5. The inner group is
				// botaoLargura times the stored fraction wide, so only that share of fullTex shows
				// over emptyTex. For example, 0.5 on a 110-wide button shows 55 pixels, and a
				// missing key reads 0, which shows an empty bar.
				GUI.BeginGroup (new Rect (botaoPosicaoX [0], botaoPosicaoY [0] - 5, botaoLargura, botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), emptyTex);
				GUI.BeginGroup (new Rect (0, 0, botaoLargura * PlayerPrefs.GetFloat ("embaixadasProgresso"), botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), fullTex);
				GUI.EndGroup ();
				GUI.EndGroup ();

				if (GUI.Button (new Rect (botaoPosicaoX [1], botaoPosicaoY [1], botaoLargura, botaoAltura), texturaBotoes [1])) {
						AutoFade.LoadLevel ("Academia", 0.5f, 0.5f, Color.white);
				}
				GUI.contentColor = Color.white;
				GUI.BeginGroup (new Rect (botaoPosicaoX [1], botaoPosicaoY [1] - 5, botaoLargura, botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), emptyTex);
				GUI.BeginGroup (new Rect (0, 0, botaoLargura * PlayerPrefs.GetFloat ("academiaProgresso"), botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), fullTex);
				GUI.EndGroup ();
				GUI.EndGroup ();

				if (GUI.Button (new Rect (botaoPosicaoX [2], botaoPosicaoY [2], botaoLargura, botaoAltura), texturaBotoes [2])) {
						AutoFade.LoadLevel ("Torcida", 0.5f, 0.5f, Color.white);
				}
				GUI.contentColor = Color.white;
				GUI.BeginGroup (new Rect (botaoPosicaoX [2], botaoPosicaoY [2] - 5, botaoLargura, botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), emptyTex);
				GUI.BeginGroup (new Rect (0, 0, botaoLargura * PlayerPrefs.GetFloat ("torcidaProgresso"), botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), fullTex);
				GUI.EndGroup ();
				GUI.EndGroup ();

				if (GUI.Button (new Rect (botaoPosicaoX [3], botaoPosicaoY [3], botaoLargura, botaoAltura), texturaBotoes [3])) {
						AutoFade.LoadLevel ("Jogos", 0.5f, 0.5f, Color.white);
				}
				GUI.contentColor = Color.white;
				GUI.BeginGroup (new Rect (botaoPosicaoX [3], botaoPosicaoY [3] - 5, botaoLargura, botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), emptyTex);
				GUI.BeginGroup (new Rect (0, 0, botaoLargura * PlayerPrefs.GetFloat ("jogosProgresso"), botaoAltura));
				GUI.Box (new Rect (0, botaoAltura / 3, botaoLargura - 3, botaoAltura), fullTex);
				GUI.EndGroup ();
				GUI.EndGroup ();
								
				// The last two buttons have no progress bar.
				if (GUI.Button (new Rect (botaoPosicaoX [4], botaoPosicaoY [4], botaoLargura, botaoAltura), texturaBotoes [4])) {
					AutoFade.LoadLevel ("Vestiario", 0.5f, 0.5f, Color.white);
				}
						
				if (GUI.Button (new Rect (botaoPosicaoX [5], botaoPosicaoY [5], botaoLargura, botaoAltura), texturaBotoes [5])) {
					AutoFade.LoadLevel ("Loja2", 0.5f, 0.5f, Color.white);
				}
		}
	}
	
	/// <summary>
	/// Static, so a coroutine in another class can resize the score font without holding a
	/// reference.
	/// </summary>
	public static void PlacarPonto(int size)
	{
		fontsize=size;
	}

	/// <summary>
	/// This GameObject must have a camera, because every placement goes through
	/// this.camera.ScreenToWorldPoint.
	/// </summary>
	void Start() {
		fontsize = 55;
		if (botoesEsquerda != null) {
			int size = botoesEsquerda.Length;
			int indice = 0;
			int margem = Screen.height*220/768;
			foreach (GameObject botaoEsquerda in botoesEsquerda) {
				indice++;
				// Here indice starts at 1, and the step uses integer division. At height 768 with
				// 4 buttons, the margin is 220 and the step is 137, giving y values of 187, 324,
				// 461 and 598.
				botaoEsquerda.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*80/768,(indice*((Screen.height-(margem))/size))+50,10));
			} 
		}

		if (botaoDireitaTopo) {
		botaoDireitaTopo.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*950/1024, Screen.height*740/768, 10));
		}
		
		if (botaoDireitaEmbaixo) {
		botaoDireitaEmbaixo.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*950/1024, Screen.height*30/768, 1));
		}
		
		if (botaoEsquerdaTopo) {
		botaoEsquerdaTopo.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*80/1024, Screen.height*690/768-Screen.height*220/768, 10));
		}
		
		if (botaoEsquerdaEmbaixo) {
		botaoEsquerdaEmbaixo.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*80/1024, Screen.height*70/768, 5));
		}

		// Unlike the other placements, this one divides by float literals, so no fraction is
		// truncated.
		if(colliderPlacar)
		colliderPlacar.transform.position = this.camera.ScreenToWorldPoint(new Vector3(Screen.width*150/1024f, Screen.height*680/768f, 1));
		
		StartCoroutine (descontaProgresso ());
	}
	
	/// <summary>
	/// Read every frame, so credits or spending made elsewhere show on the next draw.
	/// </summary>
	void Update () {
		score = PlayerPrefs.GetInt ("score");
	}

	/// <summary>
	/// Each bar above 0 loses elapsed seconds divided by its rate: 15000 for embaixadas, 40000 for
	/// academia and torcida, and 5000 for jogos. For example, jogos at 0.8 after 1000 s becomes
	/// 0.6. The result is clamped at 0, and a negative elapsed time leaves the bar unchanged.
	/// </summary>
	IEnumerator descontaProgresso() {
		if (PlayerPrefs.GetString ("ultimaLimpeza") == string.Empty) {
			// PlayerPrefs has no 64-bit type, so the DateTime.ToBinary value is stored as a string
			// and parsed back with Convert.ToInt64.
			PlayerPrefs.SetString ("ultimaLimpeza", System.DateTime.Now.ToBinary ().ToString ());
		}

		System.DateTime oldDate = System.DateTime.FromBinary (System.Convert.ToInt64 (PlayerPrefs.GetString ("ultimaLimpeza")));
		float desconto = (float)System.DateTime.Now.Subtract(oldDate).TotalSeconds;

		if (PlayerPrefs.GetFloat("embaixadasProgresso") > 0) {
			float atual = PlayerPrefs.GetFloat("embaixadasProgresso");
			float progresso;
			if (desconto > 0) {
				progresso = atual-desconto/15000;
			} else {
				progresso = atual;
			}
			if (progresso < 0) {
				progresso = 0;
			}
			PlayerPrefs.SetFloat("embaixadasProgresso", progresso);
		}

		if (PlayerPrefs.GetFloat("academiaProgresso") > 0) {
			float atual = PlayerPrefs.GetFloat("academiaProgresso");
			float progresso;
			if (desconto > 0) {
				progresso = atual-desconto/40000;
			} else {
				progresso = atual;
			}
			if (progresso < 0) {
				progresso = 0;
			}
			PlayerPrefs.SetFloat("academiaProgresso", progresso);
		}

		if (PlayerPrefs.GetFloat("torcidaProgresso") > 0) {
			float atual = PlayerPrefs.GetFloat("torcidaProgresso");
			float progresso;
			if (desconto > 0) {
				progresso = atual-desconto/40000;
			} else {
				progresso = atual;
			}
			if (progresso < 0) {
				progresso = 0;
			}
			PlayerPrefs.SetFloat("torcidaProgresso", progresso);
		}

		if (PlayerPrefs.GetFloat("jogosProgresso") > 0) {
			float atual = PlayerPrefs.GetFloat("jogosProgresso");
			float progresso;
			if (desconto > 0) {
				progresso = atual-desconto/5000;
			} else {
				progresso = atual;
			}
			if (progresso < 0) {
				progresso = 0;
			}
			PlayerPrefs.SetFloat("jogosProgresso", progresso);
		}

		// The timestamp is refreshed after the deductions, so the next run counts only the time
		// since this one.
		PlayerPrefs.SetString ("ultimaLimpeza", System.DateTime.Now.ToBinary ().ToString ());
		yield return new WaitForSeconds(10);
		// Rather than looping, each run starts a fresh coroutine after its 10-second wait.
		StartCoroutine (descontaProgresso ());
	}
}
