/*
 * A gym item the player taps. If it is unlocked, the tap plays its exercise animation on the
 * player and shows the sprites under every object tagged tagExercicio. If it is locked, the tap
 * opens an OnGUI purchase prompt. Unlock state is the PlayerPrefs key productName set to 1, and
 * the price is taken from "score". OnLevelWasLoaded must fill the Animator, AcademiaController and
 * aparelhos references before an unlocked tap, because OnMouseDown uses them.
 */
using UnityEngine;

public class AcademiaAparelho : MonoBehaviour {

		public string state;
		public string productName;
		public int price;
		public GameObject cadeado;
		public Collider2D lockScreen;
		public bool desbloqueado;
		public Texture alpha;
		public GUISkin placarSkin;
		public string tagExercicio;
		private Animator anim;
		private SpriteRenderer[] objetos;
		private AcademiaController characterAC;
		private bool prompt;
		private int fontsize;
		public GameObject character;
		public GameObject[] aparelhos;
		public float adicionaProgresso = 0.03f;
		
		void Awake() 
		{
			
			// The blocking collider stays off until OnGUI draws the prompt, and each prompt button
			// turns it off again.
			lockScreen.enabled = false;
			
			if(PlayerPrefs.GetInt(productName) == 1)
			{
				desbloqueado = true;
			}
		}
		
		void OnLevelWasLoaded()
		{
			character = GameObject.FindGameObjectWithTag("Player");
			anim = character.GetComponent<Animator>();
			characterAC = character.GetComponent<AcademiaController>();
			aparelhos = GameObject.FindGameObjectsWithTag(tagExercicio);
		}
		
		void OnGUI() 
		{
			if(desbloqueado == true)
			{
				// This runs on every GUI pass, so a purchase made in the prompt hides cadeado's
				// renderer on the next frame.
				cadeado.renderer.enabled = false;
			}
			
			GUI.skin = placarSkin;
			if(Screen.height > 1000)
				fontsize = 2 * fontsize;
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
				// The text is drawn twice, first in black shifted slightly right and down, then in
				// white at the base position, which gives the label a dark shadow.
				GUI.Label(new Rect((Screen.width+8)/6,(Screen.height+8)/4,Screen.width*2/3,Screen.height/4),"Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");
				GUI.contentColor = Color.white;
				GUI.Label(new Rect(Screen.width/6,Screen.height/4,Screen.width*2/3,Screen.height/4),"Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");
				if (GUI.Button( new Rect( Screen.width/6, (Screen.height*2)/4+20, Screen.width/4, Screen.height/8 ),"Yes")) 
				{
					// Example: with price 50 and score 120, productName is stored as 1 and score
					// becomes 70. With score 30, the "Loja" scene loads and nothing is spent.
					if(price <= PlayerPrefs.GetInt("score"))
					{
						PlayerPrefs.SetInt(productName, 1);
						PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score")-price);

						desbloqueado = true;
					}
					else
					{
						Application.LoadLevel("Loja");
					}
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
			// OnMouseUp subtracts the same amount, so the press and release steps must stay equal.
			transform.localScale += new Vector3(0.2f, 0.2f, 0f);
			if(desbloqueado == true)
			{
				// Other equipment is hidden only when switching to a different state, so repeated
				// taps on the same item keep the current set visible.
				if(AcademiaController.lastTrigger != state)
					characterAC.DisabledAparelhos();
				foreach(GameObject aparelho in aparelhos)
				{
					objetos = aparelho.GetComponentsInChildren<SpriteRenderer>();
					foreach(SpriteRenderer obj in objetos)
					{
						obj.renderer.enabled = true;
					}
				}
				// This is stored so that AcademiaController can replay the same trigger when the
				// character is clicked.
				AcademiaController.lastTrigger = state;
				anim.SetTrigger(state);
				
				//controla barra de progresso
				float progress = PlayerPrefs.GetFloat("academiaProgresso");
				float newProgress = progress + adicionaProgresso;
				// Example: 0.99 plus 0.03 gives 1.02, which is clamped to 1.
				if(newProgress > 1)
					newProgress = 1;
				
				PlayerPrefs.SetFloat("academiaProgresso", newProgress);
			}
			else
				prompt = true;
		}
		
		void OnMouseUp()
		{
			transform.localScale -= new Vector3(0.2f, 0.2f, 0f);
		}
}
