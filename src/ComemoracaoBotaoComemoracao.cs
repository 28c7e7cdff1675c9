/*
 * A celebration button that works like a locked shop item. When unlocked, a tap asks
 * ComemoracaoController to play animatorState and raises the "torcidaProgresso" float, which is
 * capped at 1. When locked, a tap opens an OnGUI purchase prompt. Unlock state is the PlayerPrefs
 * key productName set to 1, and the price is taken from "score". OnLevelWasLoaded finds the
 * Player's ComemoracaoController, which an unlocked tap needs.
 */
using UnityEngine;

public class ComemoracaoBotaoComemoracao : MonoBehaviour {
	
		public string animatorState;
		public string productName;
		public int price;
		public GameObject cadeado;
		public Collider2D lockScreen;
		public Texture alpha;
		public bool desbloqueado;
		public GUISkin placarSkin;
		public GameObject characterGO;
		private ComemoracaoController character;
		private bool prompt;
		private int fontsize;
		public float adicionaProgresso = 0.03f;
		
		// Use this for initialization
		void Awake () {
			// The collider is kept off so it only blocks input while the prompt is open.
			lockScreen.enabled = false;
			if(Screen.height > 1000)
				fontsize = 2 * fontsize;
			
			if(PlayerPrefs.GetInt(productName) == 1)
			{
				desbloqueado = true;
			}
		}
		
		void OnLevelWasLoaded()
		{
			characterGO = GameObject.FindGameObjectWithTag("Player");
			character = characterGO.GetComponent<ComemoracaoController>();
		}

		void OnGUI() 
		{
			// This hides cadeado once the item is unlocked, including on the frame after a
			// purchase.
			if (desbloqueado == true && cadeado.renderer.enabled == true) 
			{
				cadeado.renderer.enabled = false;
			}

			GUI.skin = placarSkin;
			GUI.skin.label.fontSize = fontsize;
			if (prompt) 
			{ // checks to see if prompt should be drawn
				
				lockScreen.enabled = true;
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),alpha);
				GUI.skin = placarSkin;
				GUI.contentColor = Color.black;
				
				if(Screen.height < 400)
				{
					GUI.skin.label.fontSize = 8;
					GUI.skin.button.fontSize = 8;
				}
				else if(Screen.height < 500)
				{
					GUI.skin.label.fontSize = 10;
					GUI.skin.button.fontSize = 8;
				}
				else if(Screen.height > 1000)
				{
					GUI.skin.label.fontSize = 30;
					GUI.skin.button.fontSize = 30;
				}
				else
				{
					GUI.skin.label.fontSize = 15;
					GUI.skin.button.fontSize = 15;
				}
				// A black copy is drawn slightly lower and to the right, then the white copy is
				// drawn over it, giving the label a shadow.
				GUI.Label(new Rect((Screen.width+8)/6,(Screen.height+8)/4,Screen.width*2/3,Screen.height/4),"Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(Screen.width/6,Screen.height/4,Screen.width*2/3,Screen.height/4),"Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");
				if (GUI.Button( new Rect( Screen.width/6, (Screen.height*2)/4+20, Screen.width/4, Screen.height/8 ),"Yes")) 
				{
					// Example: with price 30 and score 20, the check fails and "Loja" is loaded
					// through AutoFade, so nothing is spent.
					if(price <= PlayerPrefs.GetInt("score"))
					{
						PlayerPrefs.SetInt(productName, 1);
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score")-price);
						
						desbloqueado = true;
					}
					else
					{
						AutoFade.LoadLevel("Loja",0.5f,0.5f,Color.white);
					}
					// Either way the prompt closes and the blocking collider is released.
					prompt = false;
					lockScreen.enabled = false;
				}
				if (GUI.Button( new Rect( Screen.width - Screen.width/6 - Screen.width/4, (Screen.height*2)/4+20, Screen.width/4, Screen.height/8 ),"Cancel")) 
				{ // sets the prompt to false
					prompt = false;
					lockScreen.enabled = false;
				}
				
			}
		}

		void OnMouseDown()
		{
			transform.localScale += new Vector3(0.2f, 0.2f, 0f);
			if(desbloqueado == true)
			{
				character.Comemoracao(animatorState);
				//controla barra de progresso
				float progress = PlayerPrefs.GetFloat("torcidaProgresso");
				float newProgress = progress + adicionaProgresso;
				// Example: 0.98 plus 0.03 gives 1.01, which is clamped to 1.
				if(newProgress > 1)
					newProgress = 1;
				
				PlayerPrefs.SetFloat("torcidaProgresso", newProgress);
			}
			else
				prompt = true;
		}
	
		void OnMouseUp()
		{
			transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
		}
}
