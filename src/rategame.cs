/*
 * Opens a fixed store link when a mouse click on this object ends.
 */
using UnityEngine;
[System.Serializable]
public class rategame : MonoBehaviour {
	
	void OnMouseUp () {
	  Application.OpenURL("market://details?id=com.pelvivik.fighterjetcity");  }
}
