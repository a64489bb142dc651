using UnityEngine;

public class DeleteAllPrefs : MonoBehaviour {
	// Update is called once per frame
	
	public void Update () 
	{
		// Wipes every saved preference, including score and selections, every frame.
		PlayerPrefs.DeleteAll();
	}
}
