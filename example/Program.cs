/*
 * Builds two scenes in turn, a level menu with saved progress and the ice-cream truck, drives each
 * with clicks, keys and axes through Engine.Step, and prints what the scripts changed.
 */
using System;
using UnityEngine;

// Plays the engine's part: lays out a scene in code, steps frames with a player's input and prints
// what the scripts did.
public static class Program
{
	public static void Main()
	{
		Console.WriteLine("First level menu, with SavedLevel1 = 1 saved:");
		// Saved before the menu is built and stepped, so the value is in place when the script
		// first runs.
		PlayerPrefs.SetInt("SavedLevel1", 1);
		MenuLevelLock menu = Scenes.Menu<MenuLevelLock>(1);
		Engine.Step();
		Console.WriteLine("  level 2 unlocked picture on: " + menu.level2Unlocked.enabled + ", collider active: " + menu.level2Collider.active);
		// With the camera at z -10, screen point (2, 0) casts a ray through Level2Collider.
		Scenes.Click(2, 0);
		Console.WriteLine("  a click on Level2Collider asks for scene: " + (Application.requestedLevel ?? "none"));

		// Clears the menu scene, saved values and the requested level so the truck runs alone.
		Engine.Reset();
		Console.WriteLine("Ice-cream truck:");
		IceCreamTruck_control2 truck = Scenes.Truck();
		Input.SetAxis("Vertical", 1);
		Engine.Step(5);
		Console.WriteLine("  Vertical 1 for 5 frames: motor torque " + truck.wheelCollider_FL.motorTorque + ", handbrake " + truck.handbrake
			+ ", engine volume " + truck.engineAudio.volume.ToString("0.00") + ", pitch " + truck.engineAudio.pitch.ToString("0.00"));
		// Axes keep their value until set again.
		Input.SetAxis("Vertical", 0);
		Input.Press(KeyCode.J);
		// A key press shows only during the next frame, since EndFrame clears it.
		Engine.Step();
		Console.WriteLine("  J: push on the body " + truck.rigidbody.force + ", jump sound playing: " + truck.jumpAudio.isPlaying);
		Input.Press(KeyCode.H);
		Engine.Step(2);
		Console.WriteLine("  H: jukebox playing " + (truck.jukebox.audio.isPlaying ? truck.jukebox.audio.clip.name : "nothing")
			+ ", nose " + truck.nose.renderer.material.name + ", nose light on: " + truck.noseLight.enabled);
	}
}
