/*
 * When the Player passes through, this plays a sound, adds one point and deactivates itself so it
 * scores only once.
 */
using UnityEngine;

public class ScorePoint : MonoBehaviour {
    public AudioClip scoreSound;
    void OnTriggerEnter2D (Collider2D collider) {
        if (collider.tag == "Player") {
            AudioSource.PlayClipAtPoint(scoreSound, transform.position, .5f);
            Score.AddPoint ();
            gameObject.SetActive (false);
        }
    }
}
