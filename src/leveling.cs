/*
 * For each touch whose ray hits this object within 1000 units, loads the scene named 4 when that
 * touch begins.
 */
using UnityEngine;

public class leveling : MonoBehaviour {
	
	public void Update () {
		
		for (int i = 0; i < Input.touches.Length; i++) {
			
			Touch touch = Input.touches[i];
			
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit, 1000))
			{
				if (hit.collider.gameObject == this.gameObject)
				{
					switch(touch.phase)
					{
					case TouchPhase.Began:
						// The string argument loads by scene name, not by build index.
						Application.LoadLevel("4");
						break;
					}
				}
			}
			
		}
	}
}
