using UnityEngine;
using System.Collections;

/// <summary>
/// Covers the screen with a colour whose alpha rises from 0 to 1 over fadeOutTime, loads the level,
/// lowers the alpha back to 0 over fadeInTime, then removes itself. It lives through the load.
/// </summary>
public class AutoFade : MonoBehaviour {

	private Color cor;
	private float alpha;

	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color) {
		AutoFade fade = Criar(color);
		fade.StartCoroutine(fade.Fade(levelName, 0, fadeOutTime, fadeInTime));
	}

	public static void LoadLevel(int levelIndex, float fadeOutTime, float fadeInTime, Color color) {
		AutoFade fade = Criar(color);
		fade.StartCoroutine(fade.Fade(null, levelIndex, fadeOutTime, fadeInTime));
	}

	static AutoFade Criar(Color color) {
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		AutoFade fade = go.AddComponent<AutoFade>();
		fade.cor = color;
		return fade;
	}

	IEnumerator Fade(string levelName, int levelIndex, float fadeOutTime, float fadeInTime) {
		for (float t = 0; t < fadeOutTime; t += Time.deltaTime) {
			alpha = t / fadeOutTime;
			yield return null;
		}
		alpha = 1;
		if (levelName != null)
			Application.LoadLevel(levelName);
		else
			Application.LoadLevel(levelIndex);
		yield return null;
		for (float t = 0; t < fadeInTime; t += Time.deltaTime) {
			alpha = 1 - t / fadeInTime;
			yield return null;
		}
		Destroy(gameObject);
	}

	void OnGUI () {
		GUI.color = new Color(cor.r, cor.g, cor.b, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
