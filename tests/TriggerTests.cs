/*
 * Checks each small trigger and per-frame behaviour in isolation: the cat that meows and punches,
 * coin scoring, the two explosion spawners, plank removal, timed self-destruction, the coin
 * spinner and the zooming camera. Each test builds only the objects a component needs, sends
 * OnTriggerEnter by message or advances frames with Engine.Step, and then asserts on scene
 * lookups, audio one-shots or transforms. Contacts come from Contact, which tags a fresh box so a
 * script can tell who touched it.
 */
using UnityEngine;
using Xunit;

public class TriggerTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so this reset gives each test an empty scene.
	/// </summary>
	public TriggerTests()
	{
		Engine.Reset();
	}

	static Collider Contact(string tag)
	{
		// Only the tag differs between contacts, which is what the trigger scripts compare on.
		GameObject other = Scenes.Box("Other", 0, 0);
		other.tag = tag;
		return other.GetComponent<Collider>();
	}

	[Fact]
	public void PlayerContactMakesTheCatMeowAndPunch()
	{
		// The cat is made under this exact name and given the punch clip, so the trigger has an
		// animation to play.
		GameObject cat = new GameObject("cu_cat_longhair");
		cat.AddComponent<Animation>().AddClip(new AnimationClip(), "A_punch_L");
		GameObject trigger = new GameObject("CatTrigger");
		trigger.AddComponent<AudioSource>();
		Cattrigger meow = trigger.AddComponent<Cattrigger>();
		meow.Meow = Scenes.Clip("Meow", 1);
		trigger.AddComponent<Playanimation>();

		// An untagged contact comes first, to show that it plays no animation and no sound.
		trigger.SendMessage("OnTriggerEnter", Contact("Untagged"));
		Assert.False(cat.animation.IsPlaying("A_punch_L"));
		Assert.Empty(trigger.audio.oneShots);

		trigger.SendMessage("OnTriggerEnter", Contact("Player"));
		Assert.True(cat.animation.IsPlaying("A_punch_L"));
		// Exactly one meow, at volume 0.7.
		Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<AudioClip, float>(meow.Meow, 0.7f) }, trigger.audio.oneShots);
	}

	[Fact]
	public void CoinAddsTenToTheSavedScore()
	{
		// The saved score is set before the component is added and stepped, so the counter starts
		// from 20 rather than zero.
		PlayerPrefs.SetInt("score", 20);
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		CoinScore counter = player.AddComponent<CoinScore>();
		counter.GuiScore = new GameObject("Score").AddComponent<GUIText>();
		counter.coinsound = Scenes.Clip("Coin", 1);
		Engine.Step();
		player.SendMessage("OnTriggerEnter", Contact("Untagged"));
		Assert.Equal(20, counter.score);
		Collider coin = Contact("Coin");
		// The name lets the GameObject.Find check below show that the coin was removed.
		coin.name = "Coin";
		player.SendMessage("OnTriggerEnter", coin);
		// 20 saved plus 10 for the coin gives 30, shown with this prefix and stored back to
		// PlayerPrefs.
		Assert.Equal("Score : $30", counter.GuiScore.text);
		Assert.Equal(30, PlayerPrefs.GetInt("score"));
		Assert.Null(GameObject.Find("Coin"));
		Assert.Equal(counter.coinsound, Assert.Single(player.audio.oneShots).Key);
	}

	[Fact]
	public void ExplosionsSpawnTheEffectAtTheirSpotAndPlayTheSound()
	{
		GameObject effect = new GameObject("Effect");
		GameObject first = new GameObject("Explosion1"), second = new GameObject("Explosion2");
		first.AddComponent<AudioSource>();
		second.AddComponent<AudioSource>();
		Explosionscript one = first.AddComponent<Explosionscript>();
		Explosionscript2 two = second.AddComponent<Explosionscript2>();
		one.@object = two.@object = effect;
		one.explosionsound = two.explosionsound = Scenes.Clip("Boom", 1);

		// A Player contact must not spawn the effect; only the Explosion tag does.
		first.SendMessage("OnTriggerEnter", Contact("Player"));
		Assert.Null(GameObject.Find("Effect(Clone)"));
		first.SendMessage("OnTriggerEnter", Contact("Explosion"));
		Assert.Equal(new Vector3(128.6f, -15.8f, 0.05f), GameObject.Find("Effect(Clone)").transform.position);
		Assert.Single(first.audio.oneShots);
		// The first clone is removed so that Find below can only return the one spawned by the
		// second script.
		Object.Destroy(GameObject.Find("Effect(Clone)"));
		second.SendMessage("OnTriggerEnter", Contact("Explosion"));
		// Each script has its own fixed spawn point, different from the other's.
		Assert.Equal(new Vector3(293, -31, 0.05f), GameObject.Find("Effect(Clone)").transform.position);
		Assert.Single(second.audio.oneShots);
	}

	[Fact]
	public void PlankContactRemovesPlanky()
	{
		new GameObject("planky");
		GameObject trigger = new GameObject("Trigger");
		trigger.AddComponent<plankdestroy>();
		trigger.SendMessage("OnTriggerEnter", Contact("plank"));
		Assert.Null(GameObject.Find("planky"));
	}

	[Fact]
	public void SelfDestroyRemovesTheObjectAfterLifeTime()
	{
		new GameObject("Spark").AddComponent<SelfDestroy>();
		// The object still exists after 49 frames and is gone on the 50th.
		Engine.Step(49);
		Assert.NotNull(GameObject.Find("Spark"));
		Engine.Step();
		Assert.Null(GameObject.Find("Spark"));
	}

	[Fact]
	public void RotateObjectTurnsFiveDegreesAboutYEachFrame()
	{
		RotateObject spinner = new GameObject("Coin").AddComponent<RotateObject>();
		Engine.Step(3);
		// Three frames of 5 degrees each give 15 about y.
		Assert.Equal(new Vector3(0, 15, 0), spinner.transform.localEulerAngles);
	}

	[Fact]
	public void BackoffCameraEasesTheFieldOfViewTowardZoomAndBackOnK()
	{
		Camera camera = Scenes.MainCamera();
		camera.fieldOfView = 33;
		camera.gameObject.AddComponent<BackoffCamera>();
		Engine.Step();
		// With no key pressed, the field of view stays at its starting 33, compared to three
		// decimal places.
		Assert.Equal(33, camera.fieldOfView, 3);
		Input.Press(KeyCode.K);
		Engine.Step();
		Assert.Equal(31.2f, camera.fieldOfView, 3);
		Input.Press(KeyCode.K);
		Engine.Step();
		// 31.38 is 31.2 plus a tenth of the 1.8 gap back to 33.
		Assert.Equal(31.38f, camera.fieldOfView, 3);
	}
}
