/*
 * Singleton for the golf scene, reached by buttons and goal triggers through the static instance.
 * They steer the aim angle alpha, start kicks and report goals. Update rotates seta by alpha and
 * mirrors the player to face the aim. IniciarChute hides the arrow and fires the Chutar trigger; 6
 * s later ReposicionaJogador readies the next shot from where the ball lies, unless ParticulasGol
 * has marked a goal. ParticulasGol saves progress and loads nextLevelID.
 */
using UnityEngine;
using System.Collections;

public class GolfController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the GolfController that awakes last wins.
	/// </summary>
	public static GolfController instance;

	public GameObject bola;
	public GameObject seta;
	public UISlider barraForca;
	public ParticleSystem golParticulas;
	
	/// <summary>
	/// Aim angle in degrees, measured from +x toward +y.
	/// </summary>
	private float alpha = 45;
	private float forca = 1000;
	
	private Vector3 posicaoInicialBola;
	
	private float forcaX;
	private float forcaY;
	
	private GameObject personagem;
	
	private bool isLeft;
	private bool isRight;
	
	/// <summary>
	/// isMoving blocks new kicks from the moment ChutarBola runs until a reset clears it.
	/// </summary>
	private bool isMoving;
	
	public GameObject gol;
	
	private bool isGol;
	
	public int nextLevelID;
	
	void Awake()
	{
		instance = this;
		posicaoInicialBola = bola.transform.position;
	}

	void Start () {
	    StartCoroutine(CarregaPersonagem());
	}

	void Update () {
	    // The arrow's z rotation is alpha minus 50, so at the starting 45 it sits at -5 degrees.
	    seta.transform.localEulerAngles = new Vector3(0,0, alpha - 50);
		
		if(isLeft)
		{
			// Turns at 60 degrees per second while held. Holding both buttons cancels out, and
			// alpha has no bounds.
			alpha = alpha + 60 * Time.deltaTime;
		}
		
		if(isRight)
		{
			alpha = alpha - 60 * Time.deltaTime;
		}
		
		// A negative cosine means the aim points left, so the x scale is negated. Example: alpha
		// 120 gives cos -0.5 and flips a positive scale.
		if(personagem.transform.localScale.x > 0 && Mathf.Cos(alpha*Mathf.Deg2Rad)<0)
		{
			personagem.transform.localScale = new Vector3(personagem.transform.localScale.x * -1 , personagem.transform.localScale.y , personagem.transform.localScale.z);
		}
		if(personagem.transform.localScale.x < 0 && Mathf.Cos(alpha*Mathf.Deg2Rad)>0)
		{
			personagem.transform.localScale = new Vector3(personagem.transform.localScale.x * -1 , personagem.transform.localScale.y , personagem.transform.localScale.z);
		}
	}
	
	IEnumerator CarregaPersonagem()
	{
		// Restarts itself every 0.01 s until a Player-tagged object is found.
		if(personagem == null)
		{
			personagem = GameObject.FindGameObjectWithTag("Player");
			yield return new WaitForSeconds(0.01f);
			StartCoroutine(CarregaPersonagem());
		}
	}
	
	public void ChutarBola()
	{
		isMoving = true;
		
		// Maps the slider range 0 to 1 onto 1/3 to 1: 0 gives 0.333, 0.5 gives 0.667, and 1 gives
		// 1.
		float forcaMod = barraForca.value + (1- barraForca.value)/3;
		
		// X gets forcaMod twice, inside the vector and in the product, while y gets it once.
		// Example: alpha 45, forca 1000 and forcaMod 0.5 give about (176.8, 353.6).
		bola.GetComponent<Rigidbody2D>().AddForce(new Vector2(Mathf.Cos(alpha*Mathf.Deg2Rad)*forcaMod, Mathf.Sin(alpha*Mathf.Deg2Rad))*forca*forcaMod);			
		// The logged vector leaves out forcaMod.
		Debug.Log(  new Vector2(Mathf.Cos(alpha*Mathf.Deg2Rad)*forca, Mathf.Sin(alpha*Mathf.Deg2Rad)*forca));
	}

	public void IniciarChute()
	{
		if(!isMoving)
		{
			seta.SetActive(false);
			personagem.GetComponent<Animator>().SetTrigger("Chutar");
			// The 6 s reset starts on every kick; after a goal it finds isGol set and does
			// nothing.
			StartCoroutine(ReposicionaJogador());
		}
	}
	
	public void LeftAlpha(bool state)
	{
		isLeft = state;
	}	
	
	public void RightAlpha(bool state)
	{
		isRight = state;
	}
	
	public float GetAlpha()
	{
		return alpha;
	}
	
	public void SetForca(float novaForca)
	{
		forca = novaForca;
	}
	
	public void ParticulasGol()
	{
		// isGol stops the pending ReposicionaJogador from resetting the ball.
		isGol = true;
		golParticulas.gameObject.SetActive(true);
		bola.SetActive(false);
		gol.GetComponent<SpriteRenderer>().enabled = false;
		personagem.GetComponent<Animator>().SetTrigger("Comemoracao1");
		StartCoroutine(NextLevel());
	}
	
	public IEnumerator Reinicia()
	{
		// After 4 s, returns the ball to its start position and clears its motion.
		yield return new WaitForSeconds(4f);
		isMoving = false;
		seta.SetActive(true);
		bola.rigidbody2D.velocity = new Vector2(0,0);
		bola.transform.position = posicaoInicialBola;
		bola.rigidbody2D.angularVelocity = 0;
	}
	
	public IEnumerator ReposicionaJogador()
	{
		// The next shot starts where the ball stopped: the arrow moves to the ball, and the player
		// moves 0.24 above it.
		yield return new WaitForSeconds(6f);
		if(!isGol)
		{
			isMoving = false;
			seta.SetActive(true);
			bola.rigidbody2D.velocity = new Vector2(0,0);
			bola.rigidbody2D.angularVelocity = 0;	
			seta.transform.position = new Vector3(bola.transform.position.x , bola.transform.position.y, 1);
			personagem.transform.position = new Vector3(bola.transform.position.x , bola.transform.position.y+0.24f,10);
		}
	}
	
	public IEnumerator NextLevel()
	{
		// Only raises the stored record, so replaying an earlier level never lowers it.
		if(PlayerPrefs.GetInt("RecordFootGolf") < nextLevelID)
		{
			PlayerPrefs.SetInt("RecordFootGolf", nextLevelID);
		}
		yield return new WaitForSeconds(3f);
		AutoFade.LoadLevel(nextLevelID, 0.2f, 0.1f, Color.white);
	}
}
