using UnityEngine;
using System.Collections;

/// <summary>
/// This is the goal trigger. A goal adds progress, updates the record, plays effects and loads
/// proximaFase after 2 s.
/// </summary>
public class GolObject : MonoBehaviour {
	
	// Ambiente
	public Collider bola;
	public Animator feedback;
	public ParticleRenderer[] stars;
	public static bool foiGol;
	public int proximaFase;
	public AudioSource audioSucesso;
	public AudioSource audioTorcidaGol;
	public int faseAtual;
	
	// Estado
	bool ponto;
	
	void Awake(){
		foiGol=false;
	}
	// Se entrar o objeto Bola do tipo Rigidbody no objeto Gol
	void OnTriggerEnter(Collider outro){
		if(outro == bola && !ponto){
			Debug.Log("Pra explodir de alegria o torcedor....");
			// Play audio de gol e torcida
			audioTorcidaGol.Play();
			
			// Incrementar Progresso do campeonato, o nivel atual desbloqueado
			// Você só vai progredir aqui se passar ao próximo nivel
			// se você não gola você não passa
			float progressoAtual = PlayerPrefs.GetFloat("jogosProgresso");
			// Each goal adds 0.1, clamped at 1.0; for example 0.95 becomes 1.0.
			float progressoFinal = progressoAtual + 0.1f;
			
			
			if(progressoFinal>1.0f){
				progressoFinal=1.0f;
			}
			PlayerPrefs.SetFloat("jogosProgresso",progressoFinal);
			// RecordFootball only ever rises to the highest faseAtual in which a goal was scored.
			if(PlayerPrefs.GetInt("RecordFootball")<faseAtual){
		    	PlayerPrefs.SetInt("RecordFootball",faseAtual);
            }
			
			foiGol=true;
			// Início da trajetória do medidor no marcador de feedback
			feedback.SetTrigger("FeedbackShow");
			
			// Ativa as estrelas da comemoração
			foreach(ParticleRenderer entrada in stars){
				entrada.enabled = true;
			}
			// Setting this stops the player walking, so the ball cannot be hit again while the
			// celebration plays.
			CampoObject.jogoParado = true;
			StartCoroutine(StopStars());
			// Valid to just one goal
			StartCoroutine(Ponto());
			ponto = true;
		}
	}	
	// Delay padrão pós-gol, para por um fim na emoção e preparar a próxima fase
	IEnumerator StopStars(){
		yield return new WaitForSeconds(2f);
		foreach(ParticleRenderer entrada in stars){
			entrada.enabled = false;
		}
		AutoFade.LoadLevel(proximaFase, 0.2f, 0.2f, Color.white);
	}
	
	// Animação de ponto ao fazer gol acompanhado de som
	IEnumerator Ponto(){
		// This pulses the scoreboard size and adds 1 point twice, for 2 points for each goal.
		UserGUI.PlacarPonto(60);
		yield return new WaitForSeconds(0.02f);
		audioSucesso.Play();
		UserGUI.PlacarPonto(65);
		PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score") + 1));
		yield return new WaitForSeconds(0.04f);
		UserGUI.PlacarPonto(55);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto(50);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto(55);
		yield return new WaitForSeconds(0.6f);
		UserGUI.PlacarPonto(60);
		yield return new WaitForSeconds(0.02f);
		audioSucesso.Play();
		UserGUI.PlacarPonto(65);
		PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score") + 1));
		yield return new WaitForSeconds(0.04f);
		UserGUI.PlacarPonto(55);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto(50);
		yield return new WaitForSeconds(0.02f);
		UserGUI.PlacarPonto(55);
	}
}
