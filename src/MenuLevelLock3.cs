/*
 * Runs the third group of level markers, 13 to 18. Start loads SavedLevel13 to SavedLevel18 from
 * PlayerPrefs. Every frame, Update maps each saved value to one level's unlocked or locked texture
 * and its collider's active state. A left-click raycast of up to 20 units then loads the scene
 * whose number matches the hit marker's name.
 */
using System;

using UnityEngine;

[System.Serializable]
public class MenuLevelLock3 : MonoBehaviour
{
	public GUITexture level13Unlocked;
	public GUITexture level13Locked;
	public GUITexture level14Unlocked;
	public GUITexture level14Locked;
	public GUITexture level15Unlocked;
	public GUITexture level15Locked;
	public GUITexture level16Unlocked;
	public GUITexture level16Locked;
	public GUITexture level17Unlocked;
	public GUITexture level17Locked;
	public GUITexture level18Unlocked;
	public GUITexture level18Locked;
	public GameObject level13Collider;
	public GameObject level14Collider;
	public GameObject level15Collider;
	public GameObject level16Collider;
	public GameObject level17Collider;
	public GameObject level18Collider;
	/// <summary>
	/// A field equal to its own number opens the next level, 0 locks it, and other values keep the
	/// current display; for example, levelReached15 = 15 opens level 16.
	/// </summary>
	public int levelReached13;
	public int levelReached14;
	public int levelReached15;
	public int levelReached16;
	public int levelReached17;
	public int levelReached18;
	public virtual void Update()
	{
		// Level 13 is unlocked for either 13 or 0. The value 13 additionally opens level 14.
		if ( levelReached13 == 13 )
		{
			level13Unlocked.enabled = true;
			level13Locked.enabled = false;
			level13Collider.active = true;
			level14Unlocked.enabled = true;
			level14Locked.enabled = false;
			level14Collider.active = true;
		}
		else
		{
			if ( levelReached13 == 0 )
			{
				level13Unlocked.enabled = true;
				level13Locked.enabled = false;
				level13Collider.active = true;
				level14Unlocked.enabled = false;
				level14Locked.enabled = true;
				level14Collider.active = false;
			}
		}
		// The value is compared with its own level number, not with a count of finished levels, so
		// levelReached14 = 15 changes nothing.
		if ( levelReached14 == 14 )
		{
			level15Unlocked.enabled = true;
			level15Locked.enabled = false;
			level15Collider.active = true;
		}
		else
		{
			if ( levelReached14 == 0 )
			{
				level15Unlocked.enabled = false;
				level15Locked.enabled = true;
				level15Collider.active = false;
			}
		}
		if ( levelReached15 == 15 )
		{
			level16Unlocked.enabled = true;
			level16Locked.enabled = false;
			level16Collider.active = true;
		}
		else
		{
			if ( levelReached15 == 0 )
			{
				level16Unlocked.enabled = false;
				level16Locked.enabled = true;
				level16Collider.active = false;
			}
		}
		if ( levelReached16 == 16 )
		{
			level17Unlocked.enabled = true;
			level17Locked.enabled = false;
			level17Collider.active = true;
		}
		else
		{
			if ( levelReached16 == 0 )
			{
				level17Unlocked.enabled = false;
				level17Locked.enabled = true;
				level17Collider.active = false;
			}
		}
		if ( levelReached17 == 17 )
		{
			level18Unlocked.enabled = true;
			level18Locked.enabled = false;
			level18Collider.active = true;
		}
		else
		{
			if ( levelReached17 == 0 )
			{
				level18Unlocked.enabled = false;
				level18Locked.enabled = true;
				level18Collider.active = false;
			}
		}
		if ( levelReached18 == 18 )
		{
		}
		else
		{
			if ( levelReached18 == 0 )
			{
			}
		}
		// A left click starts the raycast only on the frame the button is pressed.
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit = new RaycastHit();
			// Hits farther than 20 units from the camera are ignored.
			if ( Physics.Raycast( ray, out hit, 20 ) )
			{
				// Each name check loads its own scene, and a hit on any other object loads
				// nothing.
				if ( hit.collider.name == "Level13Collider" )
				{
					Application.LoadLevel( "levels13" );
				}
				if ( hit.collider.name == "Level14Collider" )
				{
					Application.LoadLevel( "levels14" );
				}
				if ( hit.collider.name == "Level15Collider" )
				{
					Application.LoadLevel( "levels15" );
				}
				if ( hit.collider.name == "Level16Collider" )
				{
					Application.LoadLevel( "levels16" );
				}
				if ( hit.collider.name == "Level17Collider" )
				{
					Application.LoadLevel( "levels17" );
				}
				if ( hit.collider.name == "Level18Collider" )
				{
					Application.LoadLevel( "levels18" );
				}
			}
		}
	}

	/// <summary>
	/// The engine calls Start when the menu starts. Missing keys return 0.
	/// </summary>
	public virtual void Start()
	{
		// Absent keys give 0, which locks levels 14 to 18, while level 13 still opens because 0
		// counts as unlocked for it.
		levelReached13 = PlayerPrefs.GetInt( "SavedLevel13" );
		levelReached14 = PlayerPrefs.GetInt( "SavedLevel14" );
		levelReached15 = PlayerPrefs.GetInt( "SavedLevel15" );
		levelReached16 = PlayerPrefs.GetInt( "SavedLevel16" );
		levelReached17 = PlayerPrefs.GetInt( "SavedLevel17" );
		levelReached18 = PlayerPrefs.GetInt( "SavedLevel18" );
	}
}
