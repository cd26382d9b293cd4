/*
 * Steps the story from its opening graphic through the main menu, both wake-up tries and the games
 * in bed to the level, checking each currentMenu change against a frame count along with what each
 * stage draws and plays. The last tests set a stage directly to check the weekday, the busy fade
 * and the ending.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StoryTests
{
	[Fact]
	public void OpeningGraphicHoldsThenFadesToTheMainMenu()
	{
		playerFollow story = Scenes.BuildGame();
		Frames(1);
		Assert.Equal(new[] { "mainMenuTexture", "openingGraphic" }, GUI.drawn.ConvertAll(drawing => drawing.texture));
		// The opening graphic starts at alpha 3.5 and is still above 1 after 250 frames; the menu
		// changes by the 351st frame, not the 349th.
		Assert.Equal(3.5f, Drawn("openingGraphic").alpha);
		Frames(249);
		Assert.True(Drawn("openingGraphic").alpha > 1);
		Frames(99);
		Assert.Equal("Opening", story.currentMenu);
		Frames(2);
		Assert.Equal("Main Menu", story.currentMenu);
	}

	[Fact]
	public void UpInTheMainMenuStartsTheDay()
	{
		playerFollow story = MainMenu();
		Press(KeyCode.LeftArrow);
		Press(KeyCode.RightArrow);
		Assert.Equal("Main Menu", story.currentMenu);
		Assert.False(story.PlayMusic.isPlaying);
		// A press on a frame with no fixed step waits for the next one, and two fixed steps in a frame read it once.
		PlayerLoop.fixedStepsPerFrame = 0;
		Frames(1, KeyCode.UpArrow);
		PlayerLoop.fixedStepsPerFrame = 2;
		Frames(1);
		Assert.Equal("Wake Up1", story.currentMenu);
		Assert.Equal("shadeTexture", GUI.drawn[0].texture);
		Assert.NotNull(Drawn("Monday"));
		Assert.NotNull(Drawn("Press the UP Arrow key to wake up"));
		Assert.Same(story.MainTheme, story.PlayMusic.clip);
		Assert.True(story.PlayMusic.isPlaying);
	}

	[Fact]
	public void FirstWakeUpFailsAndTheSecondGoesOnToBed()
	{
		playerFollow story = MainMenu();
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Assert.Equal("Wake Up1Fail", story.currentMenu);
		// The womp sound starts 250 frames after the second press's frames, while the black box is
		// at alpha 0; the menu moves to Wake Up2 250 frames after that.
		Frames(249);
		Assert.False(story.PlayEffects.isPlaying);
		Frames(1);
		Assert.Same(story.WompWomp, story.PlayEffects.clip);
		Assert.True(story.PlayEffects.isPlaying);
		Assert.Equal(0f, Drawn("blackBox").alpha);
		Frames(249);
		Assert.Equal("Wake Up1Fail", story.currentMenu);
		Frames(1);
		Assert.Equal("Wake Up2", story.currentMenu);
		Press(KeyCode.UpArrow);
		Frames(990);
		Assert.Equal("Wake Up2Success", story.currentMenu);
		Until(() => story.currentMenu == "Bed Games1", 20);
		Assert.Equal(0f, story.Progress);
	}

	[Fact]
	public void GamesInBedThenTheLevel()
	{
		playerFollow story = BedGames1();
		Animator anim = story.Player.GetComponent<Animator>();
		Frames(1);
		Assert.NotNull(Drawn("Press the UP Arrow key to get out of bed"));
		Press(KeyCode.UpArrow);
		Assert.Same(story.VGMusic, story.PlayMusic.clip);
		Assert.True(anim.GetBool("gaming"));
		Frames(99);
		// After the Up press the Fail or Success menu still shows 99 frames on and gives way to
		// the next menu one frame later.
		Assert.Equal("Bed Games1Fail", story.currentMenu);
		Frames(1);
		Assert.Equal("Bed Games2", story.currentMenu);
		Assert.NotNull(Drawn("Press the UP Arrow key to stop playing games"));
		Assert.NotNull(Drawn("shadeTexture"));
		Press(KeyCode.UpArrow);
		Assert.Same(story.MainTheme, story.PlayMusic.clip);
		Assert.True(story.PlayMusic.isPlaying);
		Assert.False(anim.GetBool("gaming"));
		Assert.True(anim.GetBool("leaveBed"));
		Frames(99);
		Assert.Equal("Bed Games2Success", story.currentMenu);
		Frames(1);
		Assert.Equal("Game", story.currentMenu);
	}

	[Fact]
	public void WeekdayComesFromProgressAndWraps()
	{
		playerFollow story = MainMenu();
		Press(KeyCode.UpArrow);
		story.Progress = 6;
		Frames(1);
		// Progress picks the weekday: 0 is Monday, 6 Sunday, and 7 wraps back to Monday.
		Assert.NotNull(Drawn("Sunday"));
		story.Progress = 7;
		Frames(1);
		Assert.NotNull(Drawn("Monday"));
	}

	[Fact]
	public void BusyFadesBlackInAndOutThenTheGame()
	{
		playerFollow story = Scenes.BuildGame();
		story.currentMenu = "Busy";
		story.BusyCounter = 200;
		Frames(1);
		// The black box gains 0.01 alpha a frame and reaches 1 at frame 100; with BusyCounter 200,
		// the game resumes at frame 200.
		Assert.Equal(0.01f, Drawn("blackBox").alpha, 0.0001f);
		Frames(99);
		Assert.Equal(1f, Drawn("blackBox").alpha);
		Frames(99);
		Assert.Equal("Busy", story.currentMenu);
		Frames(1);
		Assert.Equal("Game", story.currentMenu);
	}

	[Fact]
	public void TheEndFadesIn()
	{
		playerFollow story = Scenes.BuildGame();
		story.currentMenu = "TheEnd";
		Frames(1);
		Assert.Equal(-1f, Drawn("TheEndTexture").alpha);
		Frames(1500);
		// TheEndTexture rises from -1 by about 0.001 a frame, so 1500 frames later it is near 0.5.
		Assert.Equal(0.5f, Drawn("TheEndTexture").alpha, 0.01f);
	}
}
