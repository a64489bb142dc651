/*
 * Releasing the mouse over this collider loads the Countryside Level scene.
 */
using UnityEngine;

public class levelload : MonoBehaviour {
	public bool isQuitButton;

    public void OnMouseUp()
    {
		Application.LoadLevel("Countryside Level");
    }
}
