/*
 * Releasing the mouse over this collider loads the Mountain Level scene.
 */
using UnityEngine;

public class levelload1 : MonoBehaviour {
	public bool isQuitButton;

	public void OnMouseUp() {
		Application.LoadLevel("Mountain Level");
	}
}
