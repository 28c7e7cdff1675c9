/*
 * Locks a wardrobe item until it is bought with score. If the productName preference is 1, the
 * object destroys itself at Start; otherwise a click opens a modal prompt that enables lockScreen.
 * Yes spends price from "score" and stores the unlock when the score covers it, or loads the
 * "Loja" scene when it does not. Cancel just closes the prompt.
 */
using UnityEngine;

public class VestiarioComprar : MonoBehaviour 
{
	public string productName;
	public int price;
	public Collider2D  lockScreen;

	public GUISkin placarSkin;

	public Texture alpha;

	private bool desbloqueado = false;
	private bool prompt = false;

	void Awake() {
		lockScreen.enabled = false;
		// productName must be set before Awake. A missing key reads 0, so the item stays locked.
		if (PlayerPrefs.GetInt (productName) == 1)
			desbloqueado = true;
	}

	void Start() {
		if (desbloqueado)
			Destroy (this.gameObject);
	}

	void OnGUI() {

		if (prompt) {
			lockScreen.enabled = true;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), alpha);

			GUI.skin = placarSkin;
			GUI.contentColor = Color.black;

			if(Screen.height < 400) { // OUYA
				GUI.skin.label.fontSize = 8;
				GUI.skin.button.fontSize = 8;
			}
			else if(Screen.height < 500) {
				GUI.skin.label.fontSize = 10;
				GUI.skin.button.fontSize = 8;
			}
			else if(Screen.height > 1000) { // iPad
				GUI.skin.label.fontSize = 30;
				GUI.skin.button.fontSize = 30;
			}
			else {
				GUI.skin.label.fontSize = 15;
				GUI.skin.button.fontSize = 15;
			}

			// The black copy is offset by (width+8)/6 against width/6, a shift of one or two
			// pixels that serves as a shadow.
			GUI.Label (new Rect((Screen.width+8)/6, (Screen.height+8)/4, Screen.width*2/3, Screen.height/4), "Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");
			
			GUI.contentColor = Color.white;

			GUI.Label (new Rect(Screen.width/6, Screen.height/4, Screen.width*2/3, Screen.height/4), "Do you want to unlock this item for " + price + " Golden Balls? You have " + PlayerPrefs.GetInt("score") + ".");

			if(GUI.Button(new Rect(Screen.width/6, Screen.height*2/4+20, Screen.width/4, Screen.height/8),"Yes")) {
				// A price equal to the score is accepted. For example, price 500 against score 600
				// leaves 100, and against score 500 leaves 0.
				if(price <= PlayerPrefs.GetInt("score")) {
					PlayerPrefs.SetInt(productName, 1);
					PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - price);
					desbloqueado = true;
					Destroy(this.gameObject);
				} else {
					Application.LoadLevel("Loja");
				}
				prompt = false;
				lockScreen.enabled = false;
			}

			if(GUI.Button(new Rect(Screen.width-Screen.width/6-Screen.width/4, Screen.height*2/4+20, Screen.width/4, Screen.height/8),"Cancel")) {
				prompt = false;
				lockScreen.enabled = false;
			}
		}
	}

	/// <summary>
	/// The press enlarges the object by 0.1 and the release in OnMouseUp takes the same amount
	/// back.
	/// </summary>
	void OnMouseDown() {
		transform.localScale += new Vector3(0.1f, 0.1f, 0f);
		prompt = true;
	}

	void OnMouseUp() {
		transform.localScale -= new Vector3(0.1f, 0.1f, 0f);
	}
}
