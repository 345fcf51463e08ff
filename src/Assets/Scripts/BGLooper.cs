/*
 * Whatever collider enters this trigger is moved up by 11.6 of its own heights, recycling it
 * higher up.
 */
using UnityEngine;

public class BGLooper : MonoBehaviour {
	// Update is called once per frame
	void Update () {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (body.velocity.y < -3) {
        }
	}

    void OnTriggerEnter2D (Collider2D collider) {
        float height = collider.bounds.size.y;
        Vector3 pos = collider.transform.position;
        // For example, a collider 2 units tall is moved up by 23.2 units.
        pos.y += height * 11.6f;
        collider.transform.position = pos;
    }
}
