/*
 * Holds the game on a start screen until the first click. Until then the game-over canvas, the
 * score text and Player input are disabled, and the body is kinematic so it hangs still. The click
 * reverses this, launches the player at (1.1, 1.5) and disables this component so it runs once.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {
    public Canvas gameOverMenu;
	// Use this for initialization
	void Start () {
        gameOverMenu.enabled = false;
        GameObject.Find ("Score").GetComponent<UnityEngine.UI.Text> ().enabled = false;
        GameObject.Find ("Player").GetComponent<Player> ().enabled = false;
        GameObject.Find ("Player").GetComponent<Player> ().GetComponent<Rigidbody2D>().isKinematic = true;
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown (0)) {
            GetComponent<UnityEngine.UI.Image> ().enabled = false;
            GameObject.Find ("Score").GetComponent<UnityEngine.UI.Text> ().enabled = true;
            GameObject.Find ("Player").GetComponent<Player> ().enabled = true;
            // State 1 is the one Player sets on each tap.
            GameObject.Find ("Player").GetComponent<Animator> ().SetInteger("AnimState", 1);
            GameObject.Find ("Player").GetComponent<Player> ().GetComponent<Rigidbody2D> ().isKinematic = false; 
            GameObject.Find ("Player").GetComponent<Player> ().GetComponent<Rigidbody2D> ().velocity = new Vector2 (1.1f, 1.5f); 
            enabled = false;
        }
	}
}
