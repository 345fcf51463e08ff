using UnityEngine;

public class ClickToContinue : MonoBehaviour {
    public string scene;
	// Use this for initialization
    bool loadLock = false;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // loadLock stops later clicks from requesting the scene again while it loads.
        if (Input.GetMouseButtonDown (0) && !loadLock) {
            LoadScene ();
        }
	}
    void LoadScene () {
        loadLock = true;
        Application.LoadLevel(scene);
    }
}
