using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	/// <summary>
	/// xUnit makes a fresh instance per test, so Reset empties the scene, timers, input, prefs and
	/// Application before every test.
	/// </summary>
	public MenuTests()
	{
		Engine.Reset();
	}

	[Fact]
	public void CharacterPickSavesTheClickedCharacter()
	{
		Scenes.MainCamera();
		new GameObject("Menu").AddComponent<CharacterSelecting>();
		// Box i sits at (2i, 0), so Click(6, 0) hits _Character3 and Click(14, 0) hits
		// _Character7.
		for (int i = 1; i <= 8; i++)
			Scenes.Box("_Character" + i, 2 * i, 0);
		Scenes.Click(6, 0);
		Assert.Equal(3, PlayerPrefs.GetInt("selectedPlayer"));
		Scenes.Click(4, 0);
		Assert.Equal(2, PlayerPrefs.GetInt("selectedPlayer"));
		Scenes.Click(14, 0);
		Assert.Equal(7, PlayerPrefs.GetInt("selectedPlayer"));
		// At y 5 the ray misses every unit box, whose y runs from -0.5 to 0.5, so the saved 7
		// stays.
		Scenes.Click(14, 5);
		Assert.Equal(7, PlayerPrefs.GetInt("selectedPlayer"));
	}

	[Fact]
	public void StagePickSavesStageOne()
	{
		Scenes.MainCamera();
		new GameObject("Menu").AddComponent<Stageselect>();
		Scenes.Box("_Character1", 0, 0);
		Scenes.Click(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedLevel"));
	}

	[Fact]
	public void LevelPickLoadsBuildIndexFourOnlyForTheFirst()
	{
		Scenes.MainCamera();
		levelSelecting pick = new GameObject("Menu").AddComponent<levelSelecting>();
		Scenes.Box("Character1", 0, 0);
		Scenes.Box("Character3", 2, 0);
		// Character3 is picked without a load; only Character1 asks for build index 4, an int
		// rather than a name.
		Scenes.Click(2, 0);
		Assert.Equal(3, pick.selectedPlayer);
		Assert.Null(Application.requestedLevel);
		Scenes.Click(0, 0);
		Assert.Equal(1, pick.selectedPlayer);
		Assert.Equal(4, Application.requestedLevel);
	}

	[Fact]
	public void TouchLevelButtonLoadsSceneFourOnATouchThatBeginsOnIt()
	{
		Scenes.MainCamera();
		Scenes.Box("Other", 0, 0);
		Scenes.Box("Button", 2, 0).AddComponent<leveling>();
		// Touches stay as set until replaced; this one begins on Other, so no scene is asked for.
		Input.touches = new[] { new Touch { position = new Vector2(0, 0), phase = TouchPhase.Began } };
		Engine.Step();
		Assert.Null(Application.requestedLevel);
		Input.touches = new[] { new Touch { position = new Vector2(2, 0), phase = TouchPhase.Began } };
		Engine.Step();
		Assert.Equal("4", Application.requestedLevel);
	}

	[Fact]
	public void LevelButtonsLoadTheirLevelsOnClick()
	{
		GameObject buttons = new GameObject("Buttons");
		buttons.AddComponent<levelload>();
		// SendMessage calls OnMouseUp directly, without a camera or ray.
		buttons.SendMessage("OnMouseUp");
		Assert.Equal("Countryside Level", Application.requestedLevel);
		// Destroy with no delay removes the component at once, so the next message reaches only
		// the new script.
		Object.Destroy(buttons.GetComponent<levelload>());
		buttons.AddComponent<levelload1>();
		buttons.SendMessage("OnMouseUp");
		Assert.Equal("Mountain Level", Application.requestedLevel);
		Object.Destroy(buttons.GetComponent<levelload1>());
		buttons.AddComponent<levelload5>();
		buttons.SendMessage("OnMouseUp");
		Assert.Equal("Sandy Level", Application.requestedLevel);
	}

	[Fact]
	public void GuiLevelButtonLoadsCountrysideOnAClickInsideIt()
	{
		new GameObject("Menu").AddComponent<LevelLoadButton>();
		// GUI.Button reads the mouse position as GUI coordinates; (15, 45) is expected outside the
		// button, (50, 50) inside.
		Scenes.Click(15, 45);
		Assert.Null(Application.requestedLevel);
		Scenes.Click(50, 50);
		Assert.Equal("Countryside Level", Application.requestedLevel);
	}

	[Fact]
	public void RestartScriptsReloadTheCurrentSceneOnARelease()
	{
		Application.loadedLevelName = "Sandy Level";
		new GameObject("Quit").AddComponent<Quit>();
		Scenes.Click(0, 0);
		Assert.Equal("Sandy Level", Application.requestedLevel);
		// Reset also clears loadedLevelName, so it is set again for the second script.
		Engine.Reset();
		Application.loadedLevelName = "Mountain Level";
		new GameObject("Reload").AddComponent<reload>();
		Scenes.Click(0, 0);
		Assert.Equal("Mountain Level", Application.requestedLevel);
	}

	[Fact]
	public void DeleteAllPrefsWipesEverySavedValue()
	{
		PlayerPrefs.SetInt("score", 30);
		new GameObject("Wipe").AddComponent<DeleteAllPrefs>();
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void RateGameOpensTheStoreAddressOnClick()
	{
		new GameObject("Rate").AddComponent<rategame>().gameObject.SendMessage("OnMouseUp");
		Assert.StartsWith("market://details?id=", Application.openedURL);
	}

	[Fact]
	public void LevelMenusOpenOnlyTheLevelsThatSavedProgressReached()
	{
		OpensLevelsFromSavedProgress<MenuLevelLock>(1);
		OpensLevelsFromSavedProgress<MenuLevelLock2>(7);
		OpensLevelsFromSavedProgress<MenuLevelLock3>(13);
	}

	/// <summary>
	/// For first 7, SavedLevel7 to SavedLevel11 are saved and levels 8 to 12 are expected open;
	/// level 8's collider sits at screen (2, 0).
	/// </summary>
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
				// Find skips inactive objects, so null means the collider was switched off.
				Assert.Equal(saved, GameObject.Find("Level" + level + "Collider") != null);
				// Cleared so each click's request is judged alone.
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
		// At 0.02 s a frame, 49 steps reach 0.98 s; the 50th reaches 1.0 s, when due calls run.
		Engine.Step(49);
		Assert.Null(Application.requestedLevel);
		Engine.Step();
		Assert.Equal("bedroom revolve", Application.requestedLevel);

		Engine.Reset();
		new GameObject("Splash").AddComponent<waitandload2>();
		// 250 steps make 5 s of simulated time.
		Engine.Step(249);
		Assert.Null(Application.requestedLevel);
		Engine.Step();
		Assert.Equal("loadingarmedunity", Application.requestedLevel);
	}
}
