/*
 * Drives the player: each click while alive sets the velocity to the current horizontal direction
 * with tapForce upward, and Deadly or Bounce tags, from either trigger or solid contact, end the
 * run or reverse its direction. Score values are copied from the static Score each frame, so the
 * game-over panel shown half a second after death has the latest numbers. The panel then freezes
 * time, which Retry restores while reloading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Player : MonoBehaviour {
    public float tapForce;
    public float xSpeed;
    bool isDead = false;
    Animator animator;

    public Canvas gameOverMenu;
    public string scene;

    public Text scoreText;
    public Text hiScoreText;

    public AudioClip jetpackSound;
    public AudioClip deadSound;
    public AudioClip menuSound;
    public AudioClip bounceSound;

    int score = 0;
    int hiScore = 0;

    /// <summary>
    /// It is 1 for rightward and -1 for leftward; Bounce flips it.
    /// </summary>
    int direction = 1;

    void Start(){
        animator = GetComponent<Animator>();
    }

	void Update () {

        score = Score.score;
        hiScore = Score.highScore;


        if (Input.GetMouseButtonDown (0) && isDead == false) {
            AudioSource.PlayClipAtPoint(jetpackSound, transform.position, .5f);
            if (direction == 1) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(xSpeed, tapForce);
            }
            else if (direction == -1) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-xSpeed, tapForce);
            }
            animator.SetInteger("AnimState", 1);
        } else if (isDead == false && GetComponent<Rigidbody2D>().velocity.y < -0.05){
            animator.SetInteger("AnimState", 0);
        }
    }

    void OnTriggerEnter2D (Collider2D target) {

        if (target.gameObject.tag == "Deadly") {
            Die();
        }
        else if (target.gameObject.tag == "Bounce") {
            Bounce();
        }
    }

    void OnCollisionEnter2D(Collision2D target) {
        if(target.gameObject.tag == "Deadly"){
            Die();
        }
        else if (target.gameObject.tag == "Bounce") {
            Bounce();
        }
    }

    void Die () {
        isDead = true;
        AudioSource.PlayClipAtPoint(deadSound, transform.position, .2f);
        // Making the body kinematic stops physics from moving it after death.
        GetComponent<Rigidbody2D>().isKinematic = true;
        animator.SetInteger ("AnimState", 2);
        StartCoroutine (goAppear ());
    }

    public IEnumerator goAppear () {

        yield return new WaitForSeconds (0.5F);
        AudioSource.PlayClipAtPoint(menuSound, transform.position, .3f);

        gameOverMenu.enabled = true;
        scoreText.text = score.ToString();
        hiScoreText.text = hiScore.ToString();
        // A timeScale of 0 pauses physics and scaled-time updates until Retry.
        Time.timeScale = 0;
    }

    public void Retry () {
        Application.LoadLevel (scene);
        Time.timeScale = 1;
    }

    void Bounce () {
        AudioSource.PlayClipAtPoint(bounceSound, transform.position, .1f);
        // Mirrors the sprite by toggling the x scale between 1 and -1.
        transform.localScale = new Vector3((transform.localScale.x == 1 ? -1 : 1), 1, 1);
        if (direction == 1) {
            // Reverses horizontally, with an upward push 1 weaker than a tap.
            GetComponent<Rigidbody2D>().velocity = new Vector2(-xSpeed, tapForce - 1f);
        }

        else if (direction == -1) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(xSpeed, tapForce - 1f);
        }

        direction = direction * -1;
    }
}
