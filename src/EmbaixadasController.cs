/*
 * Draws a score box in the right-hand fifth of the screen: the current pontos, a BEST label and
 * the saved recordeEmbaixada. Each text is drawn twice, in black and then in a colour shifted up
 * and left, giving a shadow. Sizes and offsets scale with the screen.
 */
using UnityEngine;

public class EmbaixadasController : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it; Awake resets it, so each load of an object with this
	/// component starts the count at 0.
	/// </summary>
	public static int pontos;
	public GUISkin EmbaixadasSkin;
	
	void Awake(){
		pontos = 0;
	}
	
		
	void OnGUI () {
		GUI.skin = EmbaixadasSkin;
		int fonteDefault;
		
		// Font size steps with screen height, e.g. 720 tall gives 20, so the score uses 28 and
		// BEST uses 15.
		if(Screen.height < 400){
			fonteDefault = 11;
		}else if(Screen.height < 600){
			fonteDefault = 13;
		}else if(Screen.height < 1000){
			fonteDefault = 20;
		}else{
			fonteDefault = 35;
		}
		
		GUI.skin.label.fontSize = fonteDefault + 8;
		
		GUI.contentColor = Color.black;
		// Rect values are integer math scaled from a 768-high layout: on a 1080-high screen the y
		// is 1080*-58/768, truncated to -81.
		GUI.Label (new Rect(Screen.width*4/5, Screen.height*- 58/768, (Screen.width- 70)/5, Screen.height*160/768), pontos.ToString());
		GUI.contentColor = Color.white;
		GUI.Label (new Rect(Screen.width*4/5 - 3, Screen.height* (-58 - 2) /768, (Screen.width- 70)/5, Screen.height*160/768), pontos.ToString());
		
		GUI.skin.label.fontSize = fonteDefault - 5;

		GUI.contentColor = Color.black;
		GUI.Label (new Rect(Screen.width*4/5, Screen.height*-7/768, (Screen.width- 70)/5, Screen.height*160/768), "BEST");
		// The second, coloured copy sits 2 pixels left and up of the black one, which then shows
		// as a shadow.
		GUI.contentColor = new Color(0.9529412f, 0.7843137f, 0.4392157f); 
		GUI.Label (new Rect(Screen.width*4/5 - 2, Screen.height*- 9/768, (Screen.width- 70)/5, Screen.height*160/768), "BEST");
		
		GUI.skin.label.fontSize = fonteDefault;
		
		GUI.contentColor = Color.black;
		// PlayerPrefs reads 0 when no record has been saved, so BEST shows 0 on a first run.
		GUI.Label (new Rect(Screen.width*4/5, Screen.height*13/768, (Screen.width- 70)/5, Screen.height*160/768), PlayerPrefs.GetInt("recordeEmbaixada").ToString());
		GUI.contentColor = Color.white;
		GUI.Label (new Rect(Screen.width*4/5 - 2, Screen.height*11/768, (Screen.width- 70)/5, Screen.height*160/768), PlayerPrefs.GetInt("recordeEmbaixada").ToString());
		
	}
}
