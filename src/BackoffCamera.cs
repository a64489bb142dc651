/*
 * Pressing K toggles isZoomed, and each frame the camera's field of view eases toward zoom or
 * defaultFov by a smoothness-scaled share of the gap.
 */
using UnityEngine;

public class BackoffCamera : MonoBehaviour {
	public int zoom = 15;
	public int defaultFov = 33;
	public int smoothness = 5;
	public bool isZoomed = false;

	// Update is called once per frame
	public void Update () {
		if(Input.GetKeyDown(KeyCode.K))
		{
			isZoomed=!isZoomed;
		}
		if(isZoomed)
		{
			camera.fieldOfView=Mathf.Lerp(camera.fieldOfView,zoom,Time.deltaTime*smoothness);
		}
		else camera.fieldOfView=Mathf.Lerp(camera.fieldOfView,defaultFov,Time.deltaTime*smoothness);
	}
}
