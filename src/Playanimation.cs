using UnityEngine;

public class Playanimation : MonoBehaviour {
	public AnimationClip A_punch_L;
	public void OnTriggerEnter(Collider other){
	
		// A Player contact plays the A_punch_L clip on cu_cat_longhair.
		if (other.tag == "Player") 
			GameObject.Find ("cu_cat_longhair").animation.Play ("A_punch_L");


	}
}
