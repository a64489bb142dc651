/*
 * Controls the menu for levels 7 to 12 the same way as the first group, but with its own fields,
 * keys and scenes. Start reads SavedLevel7 to SavedLevel12 into the levelReached fields. Update
 * then shows a locked or unlocked texture for each level and activates or deactivates its marker.
 * A left click that hits an active marker within 20 units loads the scene named after that marker.
 */
using System;

using UnityEngine;

[System.Serializable]
public class MenuLevelLock2 : MonoBehaviour
{
	public GUITexture level7Unlocked;
	public GUITexture level7Locked;
	public GUITexture level8Unlocked;
	public GUITexture level8Locked;
	public GUITexture level9Unlocked;
	public GUITexture level9Locked;
	public GUITexture level10Unlocked;
	public GUITexture level10Locked;
	public GUITexture level11Unlocked;
	public GUITexture level11Locked;
	public GUITexture level12Unlocked;
	public GUITexture level12Locked;
	public GameObject level7Collider;
	public GameObject level8Collider;
	public GameObject level9Collider;
	public GameObject level10Collider;
	public GameObject level11Collider;
	public GameObject level12Collider;
	/// <summary>
	/// levelReachedN opens level N+1 only when it holds N, for example levelReached9 == 9 opens
	/// level 10. The value 0 locks that level, and any other value changes nothing.
	/// </summary>
	public int levelReached7;
	public int levelReached8;
	public int levelReached9;
	public int levelReached10;
	public int levelReached11;
	public int levelReached12;
	public virtual void Update()
	{
		// Level 7 stays unlocked whether levelReached7 is 0 or 7, so it is always reachable under
		// those values. Level 8 opens only when levelReached7 is 7.
		if ( levelReached7 == 7 )
		{
			level7Unlocked.enabled = true;
			level7Locked.enabled = false;
			level7Collider.active = true;
			level8Unlocked.enabled = true;
			level8Locked.enabled = false;
			level8Collider.active = true;
		}
		else
		{
			if ( levelReached7 == 0 )
			{
				level7Unlocked.enabled = true;
				level7Locked.enabled = false;
				level7Collider.active = true;
				level8Unlocked.enabled = false;
				level8Locked.enabled = true;
				level8Collider.active = false;
			}
		}
		// From here on each field gates exactly one level, always the one after it.
		if ( levelReached8 == 8 )
		{
			level9Unlocked.enabled = true;
			level9Locked.enabled = false;
			level9Collider.active = true;
		}
		else
		{
			if ( levelReached8 == 0 )
			{
				level9Unlocked.enabled = false;
				level9Locked.enabled = true;
				level9Collider.active = false;
			}
		}
		if ( levelReached9 == 9 )
		{
			level10Unlocked.enabled = true;
			level10Locked.enabled = false;
			level10Collider.active = true;
		}
		else
		{
			if ( levelReached9 == 0 )
			{
				level10Unlocked.enabled = false;
				level10Locked.enabled = true;
				level10Collider.active = false;
			}
		}
		if ( levelReached10 == 10 )
		{
			level11Unlocked.enabled = true;
			level11Locked.enabled = false;
			level11Collider.active = true;
		}
		else
		{
			if ( levelReached10 == 0 )
			{
				level11Unlocked.enabled = false;
				level11Locked.enabled = true;
				level11Collider.active = false;
			}
		}
		if ( levelReached11 == 11 )
		{
			level12Unlocked.enabled = true;
			level12Locked.enabled = false;
			level12Collider.active = true;
		}
		else
		{
			if ( levelReached11 == 0 )
			{
				level12Unlocked.enabled = false;
				level12Locked.enabled = true;
				level12Collider.active = false;
			}
		}
		if ( levelReached12 == 12 )
		{
		}
		else
		{
			if ( levelReached12 == 0 )
			{
			}
		}
		// The press is detected only on the frame the left button goes down, so one click produces
		// one raycast.
		if ( Input.GetMouseButtonDown( 0 ) )
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit = new RaycastHit();
			// Markers deactivated above have no collider in the physics scene, so a locked level
			// cannot be hit here.
			if ( Physics.Raycast( ray, out hit, 20 ) )
			{
				// The collider's GameObject name decides the scene, so renaming a marker breaks
				// its load.
				if ( hit.collider.name == "Level7Collider" )
				{
					Application.LoadLevel( "levels7" );
				}
				if ( hit.collider.name == "Level8Collider" )
				{
					Application.LoadLevel( "levels8" );
				}
				if ( hit.collider.name == "Level9Collider" )
				{
					Application.LoadLevel( "levels9" );
				}
				if ( hit.collider.name == "Level10Collider" )
				{
					Application.LoadLevel( "levels10" );
				}
				if ( hit.collider.name == "Level11Collider" )
				{
					Application.LoadLevel( "levels11" );
				}
				if ( hit.collider.name == "Level12Collider" )
				{
					Application.LoadLevel( "levels12" );
				}
			}
		}
	}

	/// <summary>
	/// Called by the engine when the menu starts; absent keys read as 0.
	/// </summary>
	public virtual void Start()
	{
		// Update compares each value with its level number, so SavedLevel10 must hold exactly 10
		// to open level 11.
		levelReached7 = PlayerPrefs.GetInt( "SavedLevel7" );
		levelReached8 = PlayerPrefs.GetInt( "SavedLevel8" );
		levelReached9 = PlayerPrefs.GetInt( "SavedLevel9" );
		levelReached10 = PlayerPrefs.GetInt( "SavedLevel10" );
		levelReached11 = PlayerPrefs.GetInt( "SavedLevel11" );
		levelReached12 = PlayerPrefs.GetInt( "SavedLevel12" );
	}
}
