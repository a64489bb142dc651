using System;
using UnityEngine;

/// <summary>
/// Scenes laid out in code, as the engine would load them, for the example and the tests.
/// </summary>
public static class Scenes
{
	/// <summary>The main camera at z -10, looking along +z: a screen point (x, y) looks at world (x, y).</summary>
	public static Camera MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		return camera.AddComponent<Camera>();
	}

	/// <summary>An object with a unit box collider at the given place.</summary>
	public static GameObject Box(string name, float x, float y)
	{
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, y, 0);
		box.AddComponent<Collider>();
		return box;
	}

	/// <summary>A left click at a screen point: pressed in one frame, released in the next.</summary>
	public static void Click(float x, float y)
	{
		Input.PressMouse(0, new Vector3(x, y, 0));
		Engine.Step();
		Input.ReleaseMouse(0);
		Engine.Step();
	}

	/// <summary>A level menu (MenuLevelLock, 2 or 3) for levels first to first + 5; level first + i's collider sits at screen (2 i, 0).</summary>
	public static T Menu<T>(int first) where T : MonoBehaviour, new()
	{
		MainCamera();
		T menu = new GameObject(typeof(T).Name).AddComponent<T>();
		for (int level = first; level < first + 6; level++)
		{
			Set(menu, "level" + level + "Unlocked", new GameObject("Level" + level + "Unlocked").AddComponent<GUITexture>());
			Set(menu, "level" + level + "Locked", new GameObject("Level" + level + "Locked").AddComponent<GUITexture>());
			Set(menu, "level" + level + "Collider", Box("Level" + level + "Collider", 2 * (level - first), 0));
		}
		return menu;
	}

	/// <summary>A clip of the given length whose samples carry a tone of the given amplitude at spectrum bin 5 of 64.</summary>
	public static AudioClip Clip(string name, float seconds, float tone = 0)
	{
		float[] samples = new float[(int)(seconds * 8000)];
		for (int n = 0; n < samples.Length; n++)
			samples[n] = tone * (float)Math.Sin(2 * Math.PI * 5 * n / 128);
		return new AudioClip(name, samples, 8000);
	}

	/// <summary>
	/// The truck at (0, 1, 0) with its wheels grounded on a flat ground whose top is at y 0, the
	/// camera, its sounds, face bones, the nose with materials "off" and "on" and its light, and a
	/// jukebox with two songs that carry a strong tone at bin freq.
	/// </summary>
	public static IceCreamTruck_control2 Truck()
	{
		Box("Ground", 0, -50).GetComponent<Collider>().size = new Vector3(100, 100, 100);
		GameObject body = new GameObject("IceCreamTruck");
		body.transform.position = new Vector3(0, 1, 0);
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		IceCreamTruck_control2 truck = body.AddComponent<IceCreamTruck_control2>();
		truck.Cam = MainCamera();
		truck.mainLight = new GameObject("Sun").AddComponent<Light>();
		string[] wheels = { "FrontLeft", "FrontRight", "BackLeft", "BackRight" }, shortNames = { "FL", "FR", "BL", "BR" };
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = new GameObject("wheel" + wheels[i]);
			wheel.transform.position = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.3f, i < 2 ? 1.2f : -1.2f);
			wheel.AddComponent<WheelCollider>().isGrounded = true;
			Set(truck, "wheel" + wheels[i], wheel);
			Set(truck, "wheelCollider_" + shortNames[i], wheel.GetComponent<WheelCollider>());
			Set(truck, "tire" + wheels[i], new GameObject("tire" + wheels[i]).transform);
			Set(truck, "rod_" + shortNames[i], new GameObject("rod_" + shortNames[i]).transform);
		}
		foreach (string part in new[] { "sideDoorLeft", "sideDoorRight", "rearDoor", "bone1", "bone2", "boneUpperlip", "boneLowerlip", "boneCheek", "eyes" })
			Set(truck, part, new GameObject(part).transform);
		foreach (string sound in new[] { "engineStartup", "engineAudio", "engineReverse", "jumpAudio", "honkAudio", "soundEffects", "tyreSkid" })
		{
			AudioSource source = new GameObject(sound).AddComponent<AudioSource>();
			source.clip = Clip(sound, 1);
			source.loop = sound == "engineAudio" || sound == "engineReverse" || sound == "tyreSkid";
			Set(truck, sound, source);
		}
		truck.carhitClips = new[] { Clip("hit1", 1), Clip("hit2", 1) };
		truck.nose = new GameObject("nose");
		truck.nose.AddComponent<Renderer>().material = (truck.noseMaterials = new[] { new Material { name = "off" }, new Material { name = "on" } })[0];
		truck.noseLight = new GameObject("noseLight").AddComponent<Light>();
		truck.noseLight.enabled = false;
		truck.jukebox = new GameObject("jukebox");
		truck.jukebox.AddComponent<AudioSource>();
		truck.songs = new[] { Clip("Song 1", 3, 0.5f), Clip("Song 2", 3, 0.5f) };
		truck.spectrum = 64;
		truck.freq = 5;
		truck.states = new Vector4[6];
		truck.lipStates = new Vector3[6];
		truck.eyeStates = new Vector2[6];
		return truck;
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}
}
