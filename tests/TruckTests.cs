/*
 * Drives a prebuilt ice-cream truck through its controls and checks the wheels, rigidbody, audio,
 * lights and face states that result. The constructor builds the truck with Scenes.Truck, gathers
 * its four wheel colliders and steps once, so each test starts after the start-up frame. Tests
 * steer it through Input axes and keys, messages such as OnCollisionEnter and flipAround, and
 * frame steps, then read back torques, forces and flags.
 */
using UnityEngine;
using Xunit;

public class TruckTests
{
	readonly IceCreamTruck_control2 truck;
	readonly WheelCollider[] wheels;

	public TruckTests()
	{
		Engine.Reset();
		truck = Scenes.Truck();
		wheels = new[] { truck.wheelCollider_FL, truck.wheelCollider_FR, truck.wheelCollider_BL, truck.wheelCollider_BR };
		// The start-up frame runs before any test, which is why the engine start-up sound is
		// already playing.
		Engine.Step();
	}

	[Fact]
	public void DrivingThrottlesReversesSteersAndBrakes()
	{
		Assert.True(truck.engineStartup.isPlaying);
		Input.SetAxis("Vertical", 1);
		Engine.Step();
		// Full forward throttle gives every wheel a motor torque of -87; forward torque has a
		// negative sign.
		Assert.All(wheels, w => Assert.Equal(-87, w.motorTorque));
		Assert.All(wheels, w => Assert.Equal(0, w.brakeTorque));
		Assert.False(truck.handbrake);
		Assert.InRange(truck.engineAudio.volume, 0.7f, 0.9f);
		Assert.InRange(truck.engineAudio.pitch, 1f, 1.15f);

		Input.SetAxis("Vertical", -1);
		Input.SetAxis("Horizontal", 1);
		Engine.Step();
		// Full reverse gives +30 on every wheel and the reverse sound at volume 0.6.
		Assert.All(wheels, w => Assert.Equal(30, w.motorTorque));
		Assert.Equal(0.6f, truck.engineReverse.volume);
		Assert.Equal(30, truck.wheelFrontLeft.transform.localEulerAngles.y);
		// Full right steer turns the front-left wheel 30 degrees and the front-right 31.
		Assert.Equal(31, truck.wheelFrontRight.transform.localEulerAngles.y);

		Input.SetAxis("Vertical", 0);
		truck.rigidbody.velocity = new Vector3(0, 0, 10);
		Input.Press(KeyCode.Space);
		Engine.Step(6);
		// After six held frames at speed 10, every wheel brakes at 24, and the skid sound has not
		// started yet.
		Assert.All(wheels, w => Assert.Equal(24, w.brakeTorque));
		Assert.False(truck.tyreSkid.isPlaying);
		Engine.Step();
		// The skid sound only starts on the seventh braking frame.
		Assert.True(truck.tyreSkid.isPlaying);
		Input.Release(KeyCode.Space);
		Engine.Step();
		Assert.All(wheels, w => Assert.Equal(0, w.brakeTorque));

		Input.Press(KeyCode.Period);
		Engine.Step();
		Assert.True(truck.handbrake);
		// The handbrake overrides with 1000 on every wheel.
		Assert.All(wheels, w => Assert.Equal(1000, w.brakeTorque));
	}

	[Fact]
	public void JumpPushesUpAtTheGroundedWheelsOnly()
	{
		truck.wheelCollider_BL.isGrounded = truck.wheelCollider_BR.isGrounded = false;
		Input.Press(KeyCode.J);
		Engine.Step();
		// Only the two front wheels are grounded, and each pushes up 60, giving 120.
		Assert.Equal(new Vector3(0, 120, 0), truck.rigidbody.force);
		// Two pushes of 60 at z 1.2, 1.05 ahead of the centre of mass: a nose-up torque of -126 about x.
		Assert.Equal(-126, truck.rigidbody.torque.x, 3);
		Assert.True(truck.jumpAudio.isPlaying);
	}

	[Fact]
	public void JukeboxTogglesTheNextSongAndLightsTheNoseOnABeat()
	{
		Input.Press(KeyCode.H);
		Engine.Step();
		// The first press picks songs[1] and lights the nose.
		Assert.Same(truck.songs[1], truck.jukebox.audio.clip);
		Assert.True(truck.jukebox.audio.isPlaying);
		Assert.Same(truck.noseMaterials[1], truck.nose.renderer.material);
		Assert.True(truck.noseLight.enabled);

		Input.Press(KeyCode.H);
		Engine.Step();
		Assert.False(truck.jukebox.audio.isPlaying);
		Assert.Same(truck.noseMaterials[0], truck.nose.renderer.material);
		Assert.False(truck.noseLight.enabled);

		truck.songs = new[] { Scenes.Clip("Quiet", 3) };
		Input.Press(KeyCode.H);
		Engine.Step();
		Assert.True(truck.jukebox.audio.isPlaying);
		// A single quiet clip still plays but leaves the nose light off, so the light depends on
		// the clip and not on playback alone.
		Assert.False(truck.noseLight.enabled);
	}

	[Fact]
	public void FacesFollowKeysCrashesAndAirtime()
	{
		Input.Press(KeyCode.Alpha3);
		Engine.Step(100);
		Assert.Equal(2, truck.activeState);
		// After 100 frames the Alpha3 face is state 2, with the camera pulled to z -5.
		Assert.Equal(-5, truck.Cam.transform.localPosition.z, 2);

		truck.gameObject.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, 12) });
		Assert.Contains(truck.audio.clip, truck.carhitClips);
		// A hit at relative speed 12 plays one of the car-hit clips at volume 0.7.
		Assert.Equal(0.7f, truck.audio.volume, 5);
		Assert.True(truck.audio.isPlaying);
		Assert.Equal(4, truck.activeState);
		Engine.Step(49);
		Assert.Equal(4, truck.activeState);
		Engine.Step();
		// The crash face, state 4, lasts 49 frames and resets to 0 on the 50th.
		Assert.Equal(0, truck.activeState);

		foreach (WheelCollider wheel in wheels)
			wheel.isGrounded = false;
		Engine.Step();
		// With every wheel off the ground, the airtime face, state 2, is shown.
		Assert.Equal(2, truck.activeState);
	}

	[Fact]
	public void HonkLightsTheNoseForATenthOfASecond()
	{
		truck.StartCoroutine(truck.Honk());
		Assert.True(truck.noseLight.enabled);
		Assert.Same(truck.noseMaterials[1], truck.nose.renderer.material);
		Assert.True(truck.honkAudio.isPlaying);
		Engine.Step(4);
		Assert.True(truck.noseLight.enabled);
		Engine.Step();
		// The nose stays lit through four frames and goes dark on the fifth, with its material set
		// back.
		Assert.False(truck.noseLight.enabled);
		Assert.Same(truck.noseMaterials[0], truck.nose.renderer.material);
	}

	[Fact]
	public void FlipAroundActsOnlyWithOneSideOffTheGround()
	{
		truck.gameObject.SendMessage("flipAround");
		// With all four wheels grounded, flipAround applies no force.
		Assert.Equal(new Vector3(), truck.rigidbody.force);

		truck.wheelCollider_FL.isGrounded = truck.wheelCollider_BL.isGrounded = false;
		truck.gameObject.SendMessage("flipAround");
		// With the left side off the ground, the centre of mass is lowered to y 0 and the truck is
		// pushed up and rolled about z.
		Assert.Equal(new Vector3(0, 0, 0.15f), truck.rigidbody.centerOfMass);
		Assert.Equal(new Vector3(0, 200, 0), truck.rigidbody.force);
		Assert.Equal(new Vector3(0, 0, 100), truck.rigidbody.torque);
		Engine.Step(99);
		Assert.Equal(new Vector3(0, 0, 0.15f), truck.rigidbody.centerOfMass);
		Engine.Step();
		// The centre of mass returns to y 0.75 only on the 100th frame.
		Assert.Equal(new Vector3(0, 0.75f, 0.15f), truck.rigidbody.centerOfMass);
	}
}
