using UnityEngine;

public class waitandload : MonoBehaviour {
	
	public string level = "FourBloods (Level 1)";
	public int delay = 1;	
	
	public void Load()
	{
	Application.LoadLevel("bedroom revolve");
	}
	
	public void Start()
	{
		// Load runs delay seconds after the scene starts, 1 second by default.
		Invoke("Load", delay);
	}
}
