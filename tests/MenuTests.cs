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
}
