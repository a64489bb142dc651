using UnityEngine;

public class Quit : MonoBehaviour {

	// Update is called once per frame
	public void Update () 
	{
		if (Input.GetMouseButtonUp(0)) {
			// Any left-click release reloads the current scene from the start.
			Application.LoadLevel(Application.loadedLevelName);
						}

	}
}
