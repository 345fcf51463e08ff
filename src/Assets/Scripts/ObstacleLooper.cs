/*
 * When an obstacle enters this trigger, it moves up three of its own heights to a random x between
 * ObstacleMin and ObstacleMax, and the four score triggers are turned back on so they can award
 * points again.
 */
using UnityEngine;

public class ObstacleLooper : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D collider) {
        height = collider.bounds.size.y;
        Vector3 pos = collider.transform.position;
        pos.y += height * 3;
        scoreCollide1.SetActive (true);
        scoreCollide2.SetActive (true);
        scoreCollide3.SetActive (true);
        scoreCollide4.SetActive (true);
        // The two-argument Vector3 sets z to 0.
        collider.transform.position = new Vector3 (Random.Range (ObstacleMin, ObstacleMax), pos.y);
    }

    //member variable
    public float ObstacleMax = 1.45f;
    public float ObstacleMin = -0.004758835f;

	float height;
	public GameObject scoreCollide1;
	public GameObject scoreCollide2;
	public GameObject scoreCollide3;
	public GameObject scoreCollide4;


}
