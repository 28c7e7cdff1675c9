/*
 * Draws the current phase number near the top-right corner on each GUI pass, black underneath and
 * white on top, offset 3 pixels left and 2 up.
 */
using UnityEngine;

public class LancamentoController : MonoBehaviour {
	
	public int faseAtual;
	public GUISkin EmbaixadasSkin;
	
	void OnGUI(){
		GUI.skin = EmbaixadasSkin;
		
		int fonteDefault;
		if(Screen.height<500){
			fonteDefault = 13;
		} else if (Screen.height < 1000){
			fonteDefault = 20;
		} else {
			fonteDefault = 40;
		} 
		
		
		GUI.skin.label.fontSize = fonteDefault+10;
		GUI.contentColor = Color.black;
		
		// Integer math: at 1024x768 this box starts at x 819, y -58, with width 190.
		GUI.Label(new Rect((Screen.width*4/5),(Screen.height*-58/768),(Screen.width-70)/5,Screen.height*160/768),faseAtual.ToString());
		GUI.contentColor = Color.white;
		GUI.Label(new Rect((Screen.width*4/5)-3,(Screen.height*-60/768),(Screen.width-70)/5,Screen.height*160/768),faseAtual.ToString());
		
	}
	
}
