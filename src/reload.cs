using UnityEngine;

public class reload : MonoBehaviour {
	
	
	// Update is called once per frame
	public void Update () {

		if (Input.GetMouseButtonUp(0)) {
			// Reloading by name restarts the current scene on any left-click release.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
