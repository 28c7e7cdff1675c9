using UnityEngine;
using System.Collections;

/// <summary>
/// The player walks to the ball; the first toquesPermitidos contacts are touches toward alvoToque
/// and the next one is a kick toward alvoChute.
/// </summary>
public class JogadorObject : MonoBehaviour {
	
	
	
	// Script de bola
	public BolaObject bola;
	
	// Animação de Chute
	public float paradinha;
	
	// Estado da animação
	private bool finalizou;
	
	// Parâmetro de velocidade de deslocamento do atleta
	public float velocidadeJogador = 0.001f;
	
	// Parâmetro de força da bola
	public float forcaChute = 250.0f;
	
	// Parâmetro de força da bola
	public float forcaToque = 200.0f;
	
	// Nº de toques que o jogador tem liberados em um lance, sendo o último o chute
	public int toquesPermitidos = 1;
	private int toquesFeitos = 0;
	
	// Alvo é onde a bola será chutada.
	public Vector3 alvoChute = new Vector3(0.0f, 0.0f, 9.0f);
	public Vector3 alvoToque = new Vector3(0.0f, 0.0f, 9.0f);
	
	// Coeficiente de maior distância entre o alvo e a bola
	private float coeficiente;
	private float coeficienteToque;
	
	// Animador do atleta (Animator)
	public Animator animadorJogador;
	
	// Precisão para evitar que a bola fique rodando na pontinha
	private int bolaEnroscada = 0;
	
	// Inicial
	void Awake(){
		finalizou = false;
	}
	
	// Em todo frame
	void Update(){
		// Aguarda a bola chegar até o atleta em uma distância padrão, para então chutar.
		// Quando terminou o chute, a animação finaliza
		
		if(BolaObject.start){	
			// Deslocar até a bola
			if(!finalizou && !CampoObject.jogoParado){
				// Movimenta o jogador em direção à bola com base na velocidade
				transform.position = Vector3.MoveTowards(transform.position, bola.gameObject.transform.position, velocidadeJogador * Time.deltaTime);
				
				// Ativa animação de caminhada
				animadorJogador.SetBool("correndo",true);
			} else {
				// Pausa animação de caminhada
				if(animadorJogador.GetBool("correndo"))
				animadorJogador.SetBool("correndo",false);
			}
		}
	}
	
	// Quando o Jogador bater no colisor da Bola
	void OnCollisionEnter(Collision colisao){
		if(!finalizou && colisao.gameObject.rigidbody == bola.gameObject.rigidbody){
			
			// coeficientes para calcular trajetória e força da batida
			coeficiente = Mathf.Pow(Mathf.Pow(alvoChute.x - bola.gameObject.transform.position.x,2) + Mathf.Pow(alvoChute.z - bola.gameObject.transform.position.z,2),0.5f);
			coeficienteToque = Mathf.Pow(Mathf.Pow(alvoToque.x - bola.gameObject.transform.position.x,2) + Mathf.Pow(alvoToque.z - bola.gameObject.transform.position.z,2),0.5f);
			// Enquanto os toques permitidos no lance forem mais do que os toques feitos, a bola poderá ser rolada
			if(toquesFeitos < toquesPermitidos){
				// velocidade inicial da bola zerada
				bola.gameObject.rigidbody.velocity = Vector3.zero;
			
				Debug.Log("Dominou...");
			
				// Toque na bola, com base na força definida na planilha
				bola.gameObject.rigidbody.AddForce(new Vector3((alvoToque.x - bola.gameObject.transform.position.x)*forcaToque/coeficienteToque, 0.0f, (alvoToque.z - bola.gameObject.transform.position.z)*forcaToque/coeficienteToque));
			
				// Animação de pausa no atleta
				StartCoroutine(Paradinha());
			
				// Tocar som de baque da bola, batendo na chuteira do jogador
				audio.Play();
			
				Debug.Log("Tocou...");
				// A soma de toque para checar o lance
				toquesFeitos++;
			} else {
				// velocidade inicial da bola zerada
				bola.gameObject.rigidbody.velocity = new Vector3(0.0f, 0.0f, 0.0f);
			
				// Chuta na bola, com base na força definida na planilha
				bola.gameObject.rigidbody.AddForce(new Vector3((alvoChute.x - bola.gameObject.transform.position.x)*forcaChute/coeficiente, 0.0f, (alvoChute.z - bola.gameObject.transform.position.z)*forcaChute/coeficiente));
			
				// Animação de pausa no atleta
				StartCoroutine(Paradinha());
			
				// caso escolhido, ativar o aniamdor do jogador e fazer ele chutar em virtude da força escolhida
				animadorJogador.SetTrigger("ChuteDireita");
			
				// Tocar som de baque da bola, batendo na chuteira do jogador
				audio.Play();
			
				Debug.Log("Bateu...");
				toquesFeitos = 0;
			}
		}
	}
	
	// Verificar se a ponta da bola é tocada sucessivamente e aplicar novas forças
	void OnCollisionStay(Collision colisao){
			if(colisao.gameObject.rigidbody == bola.gameObject.rigidbody){
				StartCoroutine(BolaEnroscada());
			}
	}
	
	// Aplicar forças contrárias após um tempo aceso 
	IEnumerator BolaEnroscada(){
		if(bolaEnroscada>8){
			bolaEnroscada = 0;
			
			Debug.Log("Desenroscou...");
			// Toque na bola com base na força definida na planilha de forma contrária, então ele perde o equilíbrio
			bola.gameObject.rigidbody.AddForce(new Vector3((alvoToque.x - bola.gameObject.transform.position.x)*-1f*forcaToque/coeficienteToque, 0.0f, (alvoToque.z - bola.gameObject.transform.position.z)*-1f*forcaToque/coeficienteToque));
		}
		yield return new WaitForSeconds(0.01f);
		bolaEnroscada++;
	}
	
	// Animação de pausa no atleta
	IEnumerator Paradinha(){
		finalizou = true;
		yield return new WaitForSeconds(paradinha);
		finalizou = false;
	}
}
