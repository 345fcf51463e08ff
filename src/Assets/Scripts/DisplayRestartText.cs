using UnityEngine;

public class DisplayRestartText : MonoBehaviour {
    Texture2D t2D;
	// Use this for initialization
	void Start () {
        t2D = Resources.Load ("restart-text") as Texture2D;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI () {
        int x = (Screen.width - t2D.width) / 2;
        int y = Screen.height - 50;
        // Drawn only during the odd second of each two-second cycle, so it blinks.
        if (Time.time % 2 > 1) {
            GUI.DrawTexture (new Rect (x, y, t2D.width, t2D.height), t2D);
        }
    }
}
