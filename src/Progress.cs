using UnityEngine;

/// <summary>
/// The nursery's progress bar: the empty texture, then the full one clipped to barDisplay (0 to 1)
/// of its width, as UserGUI draws its bars.
/// </summary>
public class Progress : MonoBehaviour {

	public static float barDisplay;
	public Vector2 pos = new Vector2(20, 40);
	public Vector2 size = new Vector2(200, 20);
	public Texture2D emptyTex;
	public Texture2D fullTex;

	void OnGUI () {
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), emptyTex);
		GUI.BeginGroup(new Rect(0, 0, size.x * barDisplay, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), fullTex);
		GUI.EndGroup();
		GUI.EndGroup();
	}
}
