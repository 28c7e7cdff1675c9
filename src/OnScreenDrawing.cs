using UnityEngine;

/// <summary>
/// Drawing mode, added to the camera by BotaoDesenhar. While the pointer is held a stroke follows
/// it; each press starts a new stroke, and strokes stay on screen.
/// </summary>
public class OnScreenDrawing : MonoBehaviour {

	private LineRenderer traco;
	private int pontos;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			GameObject go = new GameObject("Traco");
			go.transform.parent = transform;
			traco = go.AddComponent<LineRenderer>();
			pontos = 0;
		}
		if (Input.GetKey(KeyCode.Mouse0) && traco) {
			pontos++;
			traco.SetVertexCount(pontos);
			traco.SetPosition(pontos - 1, Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)));
		}
	}
}
