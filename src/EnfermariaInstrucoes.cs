/*
 * Runs a step-by-step instruction sequence. Each Update checks pairs of objeto entries; once both
 * entries of a pair are destroyed (Unity's null test), it hides the current instruction and shows
 * the next, and the last pair disables bloqueio. Hiding pushes an instruction 100 units back on z
 * and showing pulls it forward, so hides and shows must pair up. Separately, the renderers of
 * instrucao 3 to 6 show the text for whichever DragRotate in dragInstrumentos is being dragged.
 */
using UnityEngine;

public class EnfermariaInstrucoes : MonoBehaviour {
	
	public GameObject[] objeto;
	public GameObject[] instrucao;
	public DragRotate[] dragInstrumentos;
	public Collider2D bloqueio;
	
	/// <summary>
	/// One-shot flags for each step; only indices 0 to 3 are used.
	/// </summary>
	private bool[] mudou = new bool[10];
	
		
	void Awake () 
	{
		// Instructions 0 to 2 start hidden 100 units back. objeto needs at least 6 entries and
		// instrucao needs at least 7.
		for(int i = 0; i < 3; i++)
		{
			instrucao[i].transform.position -= new Vector3(0,0,100);
		}
		for (int i = 3; i < 7; i++)
		{
			instrucao[i].renderer.enabled = false;
		}
		// Starting true lets the first Update bring instruction 0 forward.
		mudou[0] = true;
	}
	
	void Update () 
	{
		//verifica se algum objeto ainda existe
		if(objeto[0] || objeto[1])
		{
			// Clearing the flag brings instruction 0 forward only once while objeto 0 or 1 still
			// exists.
			if(mudou[0])
			{
				mudou[0] = false;
				MostraInstrucao(instrucao[0]);
			}
		}
		else if(!mudou[1])
		{
			mudou[1] = true;
			EscondeInstrucao(instrucao[0]);
			MostraInstrucao(instrucao[1]);
		}
		
		// Empty branch: nothing happens while objeto 2 or 3 remains.
		if(objeto[2] || objeto[3])
		{
		}
		else if(!mudou[2])
		{
			mudou[2] = true;
			EscondeInstrucao(instrucao[1]);
			MostraInstrucao(instrucao[2]);
		}
		
		if(objeto[4] || objeto[5])
		{
		}
		else if(!mudou[3])
		{
			mudou[3] = true;
			EscondeInstrucao(instrucao[2]);
			bloqueio.enabled = false;
		}
		
		
		// muda texto do instrumento
		if(dragInstrumentos[0].dragging)
		{
			instrucao[4].renderer.enabled = false;
			instrucao[5].renderer.enabled = false;
			instrucao[6].renderer.enabled = false;
			instrucao[3].renderer.enabled = true;
		}
		if(dragInstrumentos[1].dragging)
		{
			instrucao[3].renderer.enabled = false;
			instrucao[5].renderer.enabled = false;
			instrucao[6].renderer.enabled = false;
			instrucao[4].renderer.enabled = true;
		}
		if(dragInstrumentos[2].dragging)
		{
			instrucao[4].renderer.enabled = false;
			instrucao[3].renderer.enabled = false;
			instrucao[6].renderer.enabled = false;
			instrucao[5].renderer.enabled = true;
		}
		if(dragInstrumentos[3].dragging)
		{
			instrucao[4].renderer.enabled = false;
			instrucao[5].renderer.enabled = false;
			instrucao[3].renderer.enabled = false;
			instrucao[6].renderer.enabled = true;
		}
	}
	
	void MostraInstrucao(GameObject go)
	{
		// Adds back the 100 on z that Awake or EscondeInstrucao took away.
		go.transform.position += new Vector3(0,0,100);
	}
	
	void EscondeInstrucao(GameObject go)
	{
		go.transform.position -= new Vector3(0,0,100);
	}
}
