using UnityEngine;

public class waitandload2 : MonoBehaviour {
	
	public string level = "FourBloods (Level 1)";
	public int delay = 5;	
	
	public void Load()
	{
		Application.LoadLevel("loadingarmedunity");
	}
	
	public void Start()
	{
		// Load runs delay seconds after the scene starts, 5 seconds by default.
		Invoke("Load", delay);
	}
}
