/*
 * Releasing the mouse over this collider loads the Sandy Level scene.
 */
using UnityEngine;

public class levelload5 : MonoBehaviour {
	public bool isQuitButton;

	public void OnMouseUp() {
		Application.LoadLevel("Sandy Level");
	}
}
