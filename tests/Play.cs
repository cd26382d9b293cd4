using System;
using UnityEngine;
using Xunit;

// The scenes share the engine's one scene, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Steps the scene that the example builds, as a player with the keys would.</summary>
static class Play
{
	public static void Frames(int count, params KeyCode[] keys)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Step(keys);
		}
		PlayerLoop.ReleaseKeys();
	}

	/// <summary>A press, then the frame whose fixed step acts on it: Update catches a press after the frame's fixed steps.</summary>
	public static void Press(KeyCode key)
	{
		Frames(1, key);
		Frames(1);
	}

	public static void Until(Func<bool> done, int mostFrames)
	{
		for (int i = 0; i < mostFrames && !done(); i++)
		{
			PlayerLoop.Step();
		}
		Assert.True(done());
	}

	public static Drawing Drawn(string textureOrText)
	{
		return GUI.drawn.Find(drawing => drawing.texture == textureOrText || drawing.text == textureOrText);
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];
	}

	public static playerFollow MainMenu()
	{
		playerFollow story = Scenes.BuildGame();
		Until(() => story.currentMenu == "Main Menu", 360);
		return story;
	}

	/// <summary>Through the main menu and both wake-up tries.</summary>
	public static playerFollow BedGames1()
	{
		playerFollow story = MainMenu();
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Until(() => story.currentMenu == "Wake Up2", 500);
		Press(KeyCode.UpArrow);
		Until(() => story.currentMenu == "Bed Games1", 1010);
		return story;
	}

	public static playerFollow Game()
	{
		playerFollow story = BedGames1();
		Press(KeyCode.UpArrow);
		Until(() => story.currentMenu == "Bed Games2", 100);
		Press(KeyCode.UpArrow);
		Until(() => story.currentMenu == "Game", 100);
		return story;
	}
}
