/*
 * On a left mouse release, raycasts from the main camera through the cursor and matches the hit
 * collider's name against Character1 to Character5. Each match logs a message and sets
 * selectedPlayer, and only Character1 also loads build index 4.
 */
using UnityEngine;

public class levelSelecting : MonoBehaviour {
	public int selectedPlayer;

	// Update is called once per frame
	public void Update () 
	{
		if (Input.GetMouseButtonUp(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
	
			if ( Physics.Raycast(ray, out hit, 100)) {
				// These names have no leading underscore, unlike the names CharacterSelecting and
				// Stageselect match.
				if (hit.collider.name == "Character1")   
					SelectedCharacter1();
				if (hit.collider.name == "Character2")
					SelectedCharacter2();
				if (hit.collider.name == "Character3")
					SelectedCharacter3();
				if (hit.collider.name == "Character4")
					SelectedCharacter4();
				if (hit.collider.name == "Character5")
					SelectedCharacter5();
			}
		}
	}


	public void SelectedCharacter1() {
				Debug.Log("Character 1 SELECTED");
								selectedPlayer = 1;
         		// selectedPlayer is not written to PlayerPrefs here, unlike in CharacterSelecting.
         		Application.LoadLevel(4);
	}
		
	public void SelectedCharacter2() {
				Debug.Log("Character 2 SELECTED");
								selectedPlayer = 2;
		}
		
	public void SelectedCharacter3() {
				Debug.Log("Character 3 SELECTED");
								selectedPlayer = 3;
		}
		
	public void SelectedCharacter4() {
				Debug.Log("Character 4 SELECTED");
								selectedPlayer = 4;
		}
		
	public void SelectedCharacter5() {
				Debug.Log("Character 5 SELECTED");
								selectedPlayer = 5;
		}
}
