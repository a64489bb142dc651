/*
 * On a left mouse release, casts a ray from the main camera through the cursor for up to 100
 * units. If it hits a collider named _Character1 through _Character8, the matching
 * SelectedCharacterN stores that number in selectedPlayer and under the selectedPlayer PlayerPrefs
 * key.
 */
using UnityEngine;

public class CharacterSelecting : MonoBehaviour {
       public int selectedPlayer;

        public void Update() {
                // GetMouseButtonUp is true only in the frame the left button is released, so one
                // click selects at most once.
                if (Input.GetMouseButtonUp(0)) {
                        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                        RaycastHit hit;

                        // Only the nearest hit within 100 units counts; clicks on empty space or
                        // farther objects leave the selection unchanged.
                        if ( Physics.Raycast(ray, out hit, 100)) {
                                // Names are matched exactly, so renaming a character object in the
                                // scene stops it being selectable; since a collider has one name,
                                // at most one branch runs per click.
                                if (hit.collider.name == "_Character1")
                                        SelectedCharacter1();
                                if (hit.collider.name == "_Character2")
                                        SelectedCharacter2();
                                if (hit.collider.name == "_Character3")
                                        SelectedCharacter3();
                                if (hit.collider.name == "_Character4")
                                        SelectedCharacter4();
                                if (hit.collider.name == "_Character5")
                                        SelectedCharacter5();
                                if (hit.collider.name == "_Character6")
                                        SelectedCharacter6();
                                if (hit.collider.name == "_Character7")
                                        SelectedCharacter7();
                                if (hit.collider.name == "_Character8")
                                        SelectedCharacter8();
                        }
                }
        }

        /// <summary>
        /// Each SelectedCharacterN sets the field and writes the same value to PlayerPrefs,
        /// overwriting any earlier choice; for example, clicking _Character3 stores 3.
        /// </summary>
        public void SelectedCharacter1() {
                selectedPlayer = 1;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter2() {
                selectedPlayer = 2;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter3() {
                selectedPlayer = 3;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter4() {
                selectedPlayer = 4;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter5() {
                selectedPlayer = 5;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter6() {
                selectedPlayer = 6;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter7() {
                selectedPlayer = 7;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }

        public void SelectedCharacter8() {
                selectedPlayer = 8;
                PlayerPrefs.SetInt("selectedPlayer", selectedPlayer);
        }
}
