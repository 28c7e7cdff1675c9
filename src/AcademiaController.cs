/*
 * Controls the player's gym animation and hides equipment sprites, acting only when the loaded
 * scene is "Academia". Start caches the Animator and the objects tagged "Exercicio1" and
 * "Exercicio2". DisabledAparelhos turns off all their SpriteRenderers, either when called directly
 * or on the next Update after another script sets the static disable flag.
 */
using UnityEngine;

public class AcademiaController : MonoBehaviour {

		private Animator anim;
		public static string lastTrigger;
		private SpriteRenderer[] objetos;
		private GameObject[] aparelhos;
		private GameObject[] aparelhos2;
		public static bool disable;
		
		void Start () 
		{
				if (Application.loadedLevelName == "Academia")
				{
						anim = GetComponent<Animator>();
						lastTrigger = "Idle";
						aparelhos = GameObject.FindGameObjectsWithTag("Exercicio2");
						aparelhos2 = GameObject.FindGameObjectsWithTag("Exercicio1");
				}
		}
		
		void Update () 
		{
				if (Application.loadedLevelName == "Academia")
				{
						if(disable == true)
						{
								// The flag is cleared before the call so that each request hides
								// the sprites only once.
								disable = false;
								DisabledAparelhos();
						}
				}
		}
		
		public void DisabledAparelhos()
		{
				if (Application.loadedLevelName == "Academia")
				{
						foreach(GameObject aparelho in aparelhos)
						{
								objetos = aparelho.GetComponentsInChildren<SpriteRenderer>();
								foreach(SpriteRenderer obj in objetos)
								{
										obj.renderer.enabled = false;
								}
						}
						foreach(GameObject aparelho2 in aparelhos2)
						{
								objetos = aparelho2.GetComponentsInChildren<SpriteRenderer>();
								foreach(SpriteRenderer obj in objetos)
								{
										obj.renderer.enabled = false;
								}
						}
				}
		}
		
		void OnMouseDown()
		{
				if (Application.loadedLevelName == "Academia")
				{
						// This replays the most recent state written by Start or AcademiaAparelho.
						anim.SetTrigger(lastTrigger);	
				}
		}
}
