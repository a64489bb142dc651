/*
 * Plays Meow at 0.7 volume when a Player-tagged collider enters.
 */
using UnityEngine;

public class Cattrigger : MonoBehaviour {
	public AudioClip Meow;

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag =="Player")
			audio.PlayOneShot(Meow,0.7f);
	}
}
