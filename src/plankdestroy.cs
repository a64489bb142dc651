/*
 * A plank-tagged trigger contact destroys the scene object named planky.
 */
using UnityEngine;

public class plankdestroy : MonoBehaviour {
	public GameObject plank;

	public void OnTriggerEnter(Collider bar) {
		if (bar.tag == "plank") 			
		Destroy (GameObject.Find ("planky"));
	}
	
}
