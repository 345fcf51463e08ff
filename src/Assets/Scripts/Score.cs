/*
 * Holds the run's score and best score as statics. AddPoint raises both, and the high score is
 * read from PlayerPrefs on Start and saved when this component is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    public static int score = 0;
    public static int highScore;
    public Text scoreText;

    public static void AddPoint () {
        score++;
        if (score > highScore) {
            highScore = score;
        }
    }

	void Start () {
        score = 0;
        highScore = PlayerPrefs.GetInt ("highScore", 0);
	}

    void OnDestroy () {
        PlayerPrefs.SetInt ("highScore", highScore);
    }

	void Update () {
        scoreText.text = score.ToString();
	}
}
