/*
 * Shows which of levels 1 to 6 can be played and starts a level when its marker is clicked. Start
 * copies saved progress from PlayerPrefs into the levelReached fields. Each Update turns those
 * fields into texture visibility and collider activity. On a left click it then casts a ray from
 * the mouse and loads the scene that matches the hit object's name. Locked markers are
 * deactivated, and an inactive object's collider takes no part in raycasts, so they cannot be
 * clicked.
 */
using System;

using UnityEngine;

[System.Serializable]
public class MenuLevelLock : MonoBehaviour
{
	public GUITexture level1Unlocked;
	public GUITexture level1Locked;
	public GUITexture level2Unlocked;
	public GUITexture level2Locked;
	public GUITexture level3Unlocked;
	public GUITexture level3Locked;
	public GUITexture level4Unlocked;
	public GUITexture level4Locked;
	public GUITexture level5Unlocked;
	public GUITexture level5Locked;
	public GUITexture level6Unlocked;
	public GUITexture level6Locked;
	public GameObject level1Collider;
	public GameObject level2Collider;
	public GameObject level3Collider;
	public GameObject level4Collider;
	public GameObject level5Collider;
	public GameObject level6Collider;
	/// <summary>
	/// levelReachedN unlocks level N+1 only when it equals N and locks it when it is 0; any other
	/// value leaves that level's textures and collider as they were.
	/// </summary>
	public int levelReached1;
	public int levelReached2;
	public int levelReached3;
	public int levelReached4;
	public int levelReached5;
	public int levelReached6;
	public virtual void Update()
	{
		// Level 1 is shown unlocked for both 0 and 1, and only the value 1 also opens level 2; for
		// example, SavedLevel1 = 1 shows level2Unlocked and activates level2Collider.
		if ( levelReached1 == 1 )
		{
			level1Unlocked.enabled = true;
			level1Locked.enabled = false;
			level1Collider.active = true;
			level2Unlocked.enabled = true;
			level2Locked.enabled = false;
			level2Collider.active = true;
		}
		else
		{
			if ( levelReached1 == 0 )
			{
				level1Unlocked.enabled = true;
				level1Locked.enabled = false;
				level1Collider.active = true;
				level2Unlocked.enabled = false;
				level2Locked.enabled = true;
				level2Collider.active = false;
			}
		}
		// Each later check pairs one field with the following level, so levelReached2 == 2 opens
		// level 3, and 0 hides its unlocked texture and deactivates its collider.
		if ( levelReached2 == 2 )
		{
			level3Unlocked.enabled = true;
			level3Locked.enabled = false;
			level3Collider.active = true;
		}
		else
		{
			if ( levelReached2 == 0 )
			{
				level3Unlocked.enabled = false;
				level3Locked.enabled = true;
				level3Collider.active = false;
			}
		}
		if ( levelReached3 == 3 )
		{
			level4Unlocked.enabled = true;
			level4Locked.enabled = false;
			level4Collider.active = true;
		}
		else
		{
			if ( levelReached3 == 0 )
			{
				level4Unlocked.enabled = false;
				level4Locked.enabled = true;
				level4Collider.active = false;
			}
		}
		if ( levelReached4 == 4 )
		{
			level5Unlocked.enabled = true;
			level5Locked.enabled = false;
			level5Collider.active = true;
		}
		else
		{
			if ( levelReached4 == 0 )
			{
				level5Unlocked.enabled = false;
				level5Locked.enabled = true;
				level5Collider.active = false;
			}
		}
		if ( levelReached5 == 5 )
		{
			level6Unlocked.enabled = true;
			level6Locked.enabled = false;
			level6Collider.active = true;
		}
		else
		{
			if ( levelReached5 == 0 )
			{
				level6Unlocked.enabled = false;
				level6Locked.enabled = true;
				level6Collider.active = false;
			}
		}
		if ( levelReached6 == 6 )
		{
		}
		else
		{
			if ( levelReached6 == 0 )
			{
			}
		}
		// Button 0 is the left mouse button, and GetMouseButtonDown is true only in the frame the
		// press begins, so holding the button triggers one load.
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit = new RaycastHit();
			// The ray reaches only 20 world units, so a marker farther than that from the camera
			// is never hit.
			if ( Physics.Raycast( ray, out hit, 20 ) )
			{
				// Matching goes by the hit GameObject's name, so the markers must be named
				// Level1Collider through Level6Collider.
				if ( hit.collider.name == "Level1Collider" )
				{
					Application.LoadLevel( "levels1" );
				}
				if ( hit.collider.name == "Level2Collider" )
				{
					Application.LoadLevel( "levels2" );
				}
				if ( hit.collider.name == "Level3Collider" )
				{
					Application.LoadLevel( "levels3" );
				}
				if ( hit.collider.name == "Level4Collider" )
				{
					Application.LoadLevel( "levels4" );
				}
				if ( hit.collider.name == "Level5Collider" )
				{
					Application.LoadLevel( "levels5" );
				}
				if ( hit.collider.name == "Level6Collider" )
				{
					Application.LoadLevel( "levels6" );
				}
			}
		}
	}

	/// <summary>
	/// The engine calls Start when the menu starts, so the saved progress is read before the first
	/// Update. A missing key reads as 0, which keeps its level locked.
	/// </summary>
	public virtual void Start()
	{
		// A stored value must equal its own level number for Update to open the next level, as
		// when SavedLevel3 holds 3 and level 4 opens.
		levelReached1 = PlayerPrefs.GetInt( "SavedLevel1" );
		levelReached2 = PlayerPrefs.GetInt( "SavedLevel2" );
		levelReached3 = PlayerPrefs.GetInt( "SavedLevel3" );
		levelReached4 = PlayerPrefs.GetInt( "SavedLevel4" );
		levelReached5 = PlayerPrefs.GetInt( "SavedLevel5" );
		levelReached6 = PlayerPrefs.GetInt( "SavedLevel6" );
	}
}
