/*
 * Fades this sprite while the permitido collider stays in its trigger, lowering cont by one per
 * physics step. Alpha follows cont/inicial until it drops below minAlpha; after that, cont keeps
 * falling to zero with no visible change. At zero, fase2 calls EscolherCurativo; otherwise a
 * boladeouro copy is spawned and launched, and this object is destroyed.
 */
using UnityEngine;

public class EnfermariaMachucados : MonoBehaviour {
	
	public bool fase2;
	public float cont; // -> determina a duracao da fase
	public float minAlpha; // -> com que grau transparecia os sprites
	public Collider2D permitido; //----> permitido a "curará-los"
	public GameObject paleta;
	
	
	public GameObject curativo;
	public GameObject boladeouro;
	public Camera cam;
	public AudioSource audioSuccess;
	private Color tempcolor;
	private float inicial;
	private bool avancar;	
	
	void Start ()
	{
		tempcolor = renderer.material.color;
		// inicial keeps the starting cont, so cont/inicial is the fraction left.
		inicial = cont;
	}
	
	
	void OnTriggerStay2D(Collider2D curativo)
	{
		if(curativo == permitido)
		{
			// Example with cont 100 and minAlpha 0.3: alpha steps 0.99, 0.98 and so on, ending
			// near 0.29 once cont reaches 29.
			if(cont/inicial >= minAlpha)
			{
				cont -= 1;
				tempcolor.a = cont/inicial;
				renderer.material.color = tempcolor;
			}
			else if(cont > 0)
			{
				cont -=1;
			}
			else if (fase2 && !avancar)
			{
				avancar = true;
				EscolherCurativo();
			}
			else if (!fase2 && !avancar)
			{
				avancar = true;
				GameObject go = Instantiate(boladeouro, new Vector3(transform.position.x, transform.position.y, -49.5f), transform.rotation) as GameObject;
				audioSuccess.Play();
				go.AddComponent<DestroyObject>();
				// forcaX reduces to 200 times the x part of the unit vector toward (-2.2, 5), and
				// forcaY fills the rest of a total of 200. Example: from (0.8, 1) the vector is
				// (-3, 4), giving forcaX -120 and forcaY 160.
				Vector3 forca = (new Vector3(-2.2f, 5f, 0.2f))-transform.position;
				float forcaX = 200*(forca.x * Mathf.Pow(Mathf.Pow(forca.x, 2) + Mathf.Pow(forca.y, 2), 0.5f) / ((Mathf.Pow(forca.x, 2) + Mathf.Pow(forca.y, 2))));
				float forcaY = Mathf.Pow(Mathf.Pow(200, 2) - Mathf.Pow(forcaX, 2), 0.5f);
				go.rigidbody2D.AddForce(new Vector2(forcaX, forcaY));
				Destroy(gameObject);
			}
		}
	}
	
	void EscolherCurativo()
	{
		if(paleta)
		{
			paleta.transform.position = new Vector3(-0.12f, 0.6f, -15.25f);
		}
		if(curativo)
		{
			curativo.renderer.enabled = true;
			curativo.collider2D.enabled = true;
			// The object is hidden and parked at (-20, -20) with z set to 0, not destroyed.
			renderer.enabled = false;
			transform.position = new Vector2(-20, -20);
		}
	}
}
