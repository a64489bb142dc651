using UnityEngine;

public class SelfDestroy : MonoBehaviour 
{
	public float lifeTime = 1.0f;
	// Use this for initialization
	public void Awake () 
	{
		// Destruction is scheduled on wake, so later changes to lifeTime have no effect.
		Destroy(gameObject, lifeTime);
	}
}
