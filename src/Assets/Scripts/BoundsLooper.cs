/*
 * Each collider that enters this trigger is shifted up by twice its height minus heightMinus.
 */
using UnityEngine;

public class BoundsLooper : MonoBehaviour {
    float height;
    public float heightMinus;

    void OnTriggerEnter2D (Collider2D collider) {
        height = collider.bounds.size.y;
        Vector3 pos = collider.transform.position;
        // For example, height 3 with heightMinus 0.5 moves it up by 5.5.
        pos.y += height * 2 - heightMinus;
        collider.transform.position = pos;
        
    }
}
