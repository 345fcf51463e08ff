/*
 * Pins the camera at x 0, 1.1 units above the target's height, keeping its own z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public GameObject target;
    Transform _t;

    void Start () {
        _t = target.transform;
    }

	void Update () {
        // This is false once the target has been destroyed.
        if (_t) {

        transform.position = new Vector3 (0, _t.position.y + 1.1f, transform.position.z);
        }
	}
}
