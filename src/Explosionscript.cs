/*
 * Spawns the assigned prefab and plays a sound once whenever a collider tagged "Explosion" enters
 * this object's trigger.
 */
using UnityEngine;

[System.Serializable]
public class Explosionscript : MonoBehaviour {

	public GameObject @object;
	private GameObject obj;
	public AudioClip explosionsound;
	
	public virtual void OnTriggerEnter( Collider Explosiontrigger   ) 
	{
		if( Explosiontrigger.tag== "Explosion")
		{
			// Each entry spawns another copy at the same fixed world position, using this object's
			// rotation; obj keeps only the latest copy.
			obj = (GameObject)Instantiate(@object, new Vector3(128.6f, -15.8f, 0.05f), transform.rotation);			
			audio.PlayOneShot(explosionsound);
		}
	}
	public virtual void  Main (){}
}
