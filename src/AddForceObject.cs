/*
 * Counts a kick each time one of the listed balls hits this object. It raises
 * EmbaixadasController.pontos and the "embaixadasProgresso" float, which is capped at 1. It then
 * plays the optional sound, fires the player's animation trigger, pushes the ball with forca and
 * torque, and saves a new best count under "recordeEmbaixada".
 */
using UnityEngine;
using System.Collections;

public class AddForceObject : MonoBehaviour {
		
		public Collider2D[] bolas;
		public Animator animadorPersonagem;
		public string nomeTrigger;
		public Vector2 forca;
		public float torque;
		public AudioSource som;
		public float adicionaProgresso = 0.01f;
		
		void Start()
		{
				animadorPersonagem = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
				StartCoroutine(CarregaPersonagem());
		}
		
		void OnCollisionEnter2D(Collision2D outro)
		{
				foreach(Collider2D bola in bolas)
				{
						if(outro.gameObject.collider2D == bola)
						{
								EmbaixadasController.pontos++;
								
								//controla barra de progresso
								float progress = PlayerPrefs.GetFloat("embaixadasProgresso");
								float newProgress = progress + adicionaProgresso;
								if(newProgress > 1)
										newProgress = 1;
								
								PlayerPrefs.SetFloat("embaixadasProgresso", newProgress);
								
								if(som) 
										som.Play();
								animadorPersonagem.SetTrigger(nomeTrigger);
								bola.gameObject.rigidbody2D.AddForce(forca);
								bola.gameObject.rigidbody2D.AddTorque(torque);
								
								if(EmbaixadasController.pontos > PlayerPrefs.GetInt("recordeEmbaixada"))
										PlayerPrefs.SetInt("recordeEmbaixada", EmbaixadasController.pontos);
						}
				}
		}
		
		/// <summary>
		/// While no Animator is set, this repeats the Player lookup every 0.01 seconds by starting
		/// a fresh coroutine, and it stops once one is found.
		/// </summary>
		IEnumerator CarregaPersonagem()
		{
				if(animadorPersonagem == null)
				{
						animadorPersonagem = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
						yield return new WaitForSeconds(0.01f);
						StartCoroutine(CarregaPersonagem());
				}
		}
}
