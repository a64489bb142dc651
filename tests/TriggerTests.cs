using UnityEngine;
using Xunit;

public class TriggerTests
{
	public TriggerTests()
	{
		Engine.Reset();
	}

	static Collider Contact(string tag)
	{
		GameObject other = Scenes.Box("Other", 0, 0);
		other.tag = tag;
		return other.GetComponent<Collider>();
	}

	[Fact]
	public void PlayerContactMakesTheCatMeowAndPunch()
	{
		GameObject cat = new GameObject("cu_cat_longhair");
		cat.AddComponent<Animation>().AddClip(new AnimationClip(), "A_punch_L");
		GameObject trigger = new GameObject("CatTrigger");
		trigger.AddComponent<AudioSource>();
		Cattrigger meow = trigger.AddComponent<Cattrigger>();
		meow.Meow = Scenes.Clip("Meow", 1);
		trigger.AddComponent<Playanimation>();

		trigger.SendMessage("OnTriggerEnter", Contact("Untagged"));
		Assert.False(cat.animation.IsPlaying("A_punch_L"));
		Assert.Empty(trigger.audio.oneShots);

		trigger.SendMessage("OnTriggerEnter", Contact("Player"));
		Assert.True(cat.animation.IsPlaying("A_punch_L"));
		Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<AudioClip, float>(meow.Meow, 0.7f) }, trigger.audio.oneShots);
	}
}
