using UnityEngine;

public class waitandload2 : MonoBehaviour {
	
	public string level = "FourBloods (Level 1)";
	public int delay = 5;	
	
	public void Load()
	{
		Application.LoadLevel("loadingarmedunity");
	}
	
	public void Main()
	{
		// Load runs delay seconds after Main is called, 5 seconds by default.
		Invoke("Load", delay);
	}
}
