using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	public MenuTests()
	{
		Engine.Reset();
	}

	[Fact]
	public void CharacterPickSavesTheClickedCharacter()
	{
		Scenes.MainCamera();
		new GameObject("Menu").AddComponent<CharacterSelecting>();
		for (int i = 1; i <= 8; i++)
			Scenes.Box("_Character" + i, 2 * i, 0);
		Scenes.Click(6, 0);
		Assert.Equal(3, PlayerPrefs.GetInt("selectedPlayer"));
	}

	[Fact]
	public void LevelMenusOpenOnlyTheLevelsThatSavedProgressReached()
	{
		OpensLevelsFromSavedProgress<MenuLevelLock>(1);
		OpensLevelsFromSavedProgress<MenuLevelLock2>(7);
		OpensLevelsFromSavedProgress<MenuLevelLock3>(13);
	}

	static void OpensLevelsFromSavedProgress<T>(int first) where T : MonoBehaviour, new()
	{
		foreach (bool saved in new[] { true, false })
		{
			Engine.Reset();
			for (int level = first; saved && level < first + 5; level++)
				PlayerPrefs.SetInt("SavedLevel" + level, level);
			Scenes.Menu<T>(first);
			Engine.Step();
			for (int level = first + 1; level < first + 6; level++)
			{
				Assert.Equal(saved, GameObject.Find("Level" + level + "Unlocked").GetComponent<GUITexture>().enabled);
				Assert.Equal(!saved, GameObject.Find("Level" + level + "Locked").GetComponent<GUITexture>().enabled);
				Assert.Equal(saved, GameObject.Find("Level" + level + "Collider") != null);
				Application.requestedLevel = null;
				Scenes.Click(2 * (level - first), 0);
				Assert.Equal(saved ? "levels" + level : null, Application.requestedLevel);
			}
		}
	}

	[Fact]
	public void SplashLoadersLoadTheirSceneDelaySecondsAfterTheSceneStarts()
	{
		new GameObject("Splash").AddComponent<waitandload>();
		Engine.Step(49);
		Assert.Null(Application.requestedLevel);
		Engine.Step();
		Assert.Equal("bedroom revolve", Application.requestedLevel);

		Engine.Reset();
		new GameObject("Splash").AddComponent<waitandload2>();
		Engine.Step(249);
		Assert.Null(Application.requestedLevel);
		Engine.Step();
		Assert.Equal("loadingarmedunity", Application.requestedLevel);
	}
}
