/*
 * Copies the PlayerPrefs int score into scoreLabel each frame, assigning the text only when it
 * differs.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {

	public UILabel scoreLabel;

	void Update () {
		if(scoreLabel.text != PlayerPrefs.GetInt("score").ToString())
		{
			scoreLabel.text = PlayerPrefs.GetInt("score").ToString();
		}
	}
}
