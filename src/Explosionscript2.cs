/*
 * On an Explosion-tagged trigger contact, spawns @object at a fixed world position with this
 * rotation and plays explosionsound.
 */
using UnityEngine;

public class Explosionscript2 : MonoBehaviour {
	public GameObject @object;
	GameObject obj;
	public AudioClip explosionsound;

	public void OnTriggerEnter(Collider Explosiontrigger){
		if (Explosiontrigger.tag == "Explosion") 
		{
			obj=(GameObject)Instantiate(@object, new Vector3(293,-31,0.05f),transform.rotation);
			audio.PlayOneShot(explosionsound);
		}
	}
}
