/*
 * Clicking the collider named _Character1 within 100 units logs Character 1 SELECTED and stores
 * level 1 in selectedLevel and under the selectedLevel PlayerPrefs key.
 */
using UnityEngine;

public class Stageselect : MonoBehaviour {
	public int selectedLevel;

		// Update is called once per frame
		public void Update ()
		{
				if (Input.GetMouseButtonUp(0)) {
						Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
						
						if ( Physics.Raycast(ray, out hit, 100)) {
								if (hit.collider.name == "_Character1")
										SelectedCharacter1();
						}
		}
}
	
	public void SelectedCharacter1() {
	Debug.Log("Character 1 SELECTED");
								selectedLevel = 1;
								PlayerPrefs.SetInt("selectedLevel", selectedLevel);
		}
}
