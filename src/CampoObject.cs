/*
 * Kicks the ball once: while BolaObject.start is false, a click plays the touch sound, pushes the
 * ball toward the clicked world point and adds spin about y. It then sets start to true, so later
 * clicks do nothing until a BolaObject wakes and resets the flag.
 */
using UnityEngine;

public class CampoObject : MonoBehaviour {

    public BolaObject bola;
    public float forcaChute = 50f;
    private Vector3 posicaoInicialBola;
    public AudioSource audioToqueBola;
    private float coeficiente;
    public static bool jogoParado;
    void Awake()
	{
		jogoParado = false;
	}
    void Start()
    {
        posicaoInicialBola = bola.gameObject.transform.position;
    }

    void OnMouseDown()
    {
		if(!BolaObject.start)
		{
			audioToqueBola.Play();
			// The force is the offset from the ball's starting position to the click, times
			// forcaChute. Example: a click 2 units right of the start with forcaChute 50 gives an
			// x force of 100; y is always 0.
			bola.gameObject.rigidbody.AddForce(new Vector3((Camera.main.ScreenToWorldPoint(Input.mousePosition).x - posicaoInicialBola.x) * forcaChute,0,(Camera.main.ScreenToWorldPoint(Input.mousePosition).z - posicaoInicialBola.z) * forcaChute));
        	bola.gameObject.rigidbody.AddTorque(new Vector3(0,100f,0));
			Debug.Log(new Vector3((Camera.main.ScreenToWorldPoint(Input.mousePosition).x - posicaoInicialBola.x) * forcaChute, 0, (Camera.main.ScreenToWorldPoint(Input.mousePosition).z - posicaoInicialBola.z) * forcaChute));
			BolaObject.start = true;
		}
    }

}
