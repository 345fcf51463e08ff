using UnityEngine;

public class TargetFrameRate : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // targetFrameRate has no effect while vSync is on, so vSync is turned off.
        QualitySettings.vSyncCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        Application.targetFrameRate = 80;
	}
}
