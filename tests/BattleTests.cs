/*
 * Drives a battle frame by frame and reads back what OnGUI drew. Each slot's gauge and health show
 * as triangle heights at fixed positions, and the turn's message shows as text at the top. The
 * helpers find those drawings by screen position, so the tests follow the layout rather than
 * battle fields, and each test first calls Scenes.BuildBattle.
 */
using UnityEngine;
using Xunit;
using static Play;

public class BattleTests
{
	// Where the battle screen draws slot i's speed gauge and health bar, as RPGBehavior lays them out.
	static float Bar(int slot, float playerSideX, float foeSideX)
	{
		float x = slot < 4 ? playerSideX : foeSideX;
		// Slots 0-3 sit on the player side and 4-7 on the foe side, in rows 100 apart from y 25,
		// so slot 5 is read at y 125. Rounding to three places lets a height that float steps
		// leave slightly off compare equal to a whole number. If nothing is drawn there, Find
		// gives null and the test fails on .position.
		return (float)System.Math.Round(GUI.drawn.Find(drawing => drawing.position.x == x && drawing.position.y == 25 + slot % 4 * 100).position.height, 3);
	}

	static float Gauge(int slot)
	{
		return Bar(slot, 80, 720);
	}

	static float Health(int slot)
	{
		return Bar(slot, 60, 740);
	}

	static string Message()
	{
		return GUI.drawn.Find(drawing => drawing.text != null && drawing.position.y == 0)?.text;
	}

	/// <summary>Steps until a message or the ability buttons show.</summary>
	static void UntilTurn()
	{
		// Until asserts that one shows within 300 frames, so a stalled battle fails here.
		Until(() => GUI.drawn.Exists(drawing => drawing.text != null), 300);
	}

	/// <summary>Up shows the whole message from the frame after the one that reads it.</summary>
	static string WholeMessage()
	{
		Press(KeyCode.UpArrow);
		Frames(1);
		return Message();
	}

	static void ReadAndClose()
	{
		WholeMessage();
		Press(KeyCode.UpArrow);
	}

	[Fact]
	public void GaugesFillBySpeedAndTheFirstFullActs()
	{
		Scenes.BuildBattle();
		Frames(100);
		// One frame gives heights 0.5, 0.6, 0.9 and 1, so 100 frames give 50, 60, 90 and 100; slot
		// 5 is full, but its message starts only on the next frame, when its gauge empties.
		Assert.Equal(new[] { 50f, 60f, 90f, 100f }, new[] { Gauge(0), Gauge(1), Gauge(4), Gauge(5) });
		Assert.Null(Message());
		Frames(1);
		Assert.Equal("B", Message());
		Assert.Equal(0f, Gauge(5));
		Frames(10);
		// Gauges stand still while a message shows: Hero's is still 50 ten frames on.
		Assert.Equal(50f, Gauge(0));
	}

	[Fact]
	public void FoeAttacksAPresentMemberOfTheOtherSide()
	{
		Scenes.BuildBattle();
		UntilTurn();
		ReadAndClose();
		UntilTurn();
		string message = WholeMessage();
		// Slime (attack 6) takes 1 off Hero (defense 5), or nothing off Partner (defense 6).
		Assert.Contains(message, new[] { "Slime used Attack on Hero! It dealt 1 damage!", "Slime used Attack on Partner! But it had no effect!" });
		// One point of damage takes 2.5 off the bar's height of 100.
		Assert.Equal(message.Contains("Hero") ? 97.5f : 100f, Health(0));
		Assert.Equal(100f, Health(1));
	}

	[Fact]
	public void PlayerChoosesAnAbilityAndATargetAmongThePresentFoes()
	{
		Scenes.BuildBattle();
		for (int turn = 0; turn < 3; turn++)
		{
			UntilTurn();
			ReadAndClose();
		}
		UntilTurn();
		Assert.Equal(new[] { "Attack", "Fireball", "Heal" }, GUI.drawn.FindAll(drawing => drawing.text != null).ConvertAll(drawing => drawing.text));
		// Bat's gauge is full too: the lower slot acts first.
		Assert.Equal(100f, Gauge(5));
		// Each press is read once, though each frame runs two fixed steps.
		PlayerLoop.fixedStepsPerFrame = 2;
		Press(KeyCode.RightArrow);
		Press(KeyCode.UpArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.UpArrow);
		Assert.Equal(25f, Drawn("pointingRightTriangle").position.y);
		Press(KeyCode.RightArrow);
		Press(KeyCode.RightArrow);
		// Two Rights move the pointer to slot 5's row on the foe side; one Left brings it back to
		// slot 4, Slime, which the Up then attacks.
		Assert.Equal(new Rect(550, 125, 100, 100), GUI.drawn.FindLast(drawing => drawing.texture == "pointingRightTriangle").position);
		Press(KeyCode.LeftArrow);
		Press(KeyCode.UpArrow);
		Assert.Equal("Hero used Attack on Slime! It dealt 1 damage!", WholeMessage());
		Assert.Equal(97.5f, Health(4));
	}

	[Fact]
	public void MessageScrollsShowsWholeOnUpAndEndsTheTurnOnUpAgain()
	{
		Scenes.BuildBattle();
		Frames(104);
		Assert.Equal("B", Message());
		Frames(2);
		Assert.Equal("Ba", Message());
		Assert.Matches("^Bat used Attack on (Hero|Partner)! But it had no effect!$", WholeMessage());
		Assert.Equal(new[] { 100f, 100f }, new[] { Health(0), Health(1) });
		float heroGauge = Gauge(0);
		Press(KeyCode.UpArrow);
		Assert.Null(Message());
		Frames(1);
		// Once the turn ends the gauges run again, Hero's at 0.5 a frame.
		Assert.Equal(heroGauge + 0.5f, Gauge(0));
	}

	[Fact]
	public void BattleScreenDrawsEachPresentSlot()
	{
		Scenes.BuildBattle();
		Frames(1);
		// Only slots 0, 1, 4 and 5 are filled, each drawing its image, then its gauge, then its
		// health bar at the full height of 100; the empty slots draw nothing.
		Assert.Equal(new[]
		{
			"charImage0 (100, 25, 100, 100) alpha 1", "pointingRightTriangle (80, 25, 20, 0.5) alpha 1", "pointingLeftTriangle (60, 25, 20, 100) alpha 1",
			"charImage1 (100, 125, 100, 100) alpha 1", "pointingRightTriangle (80, 125, 20, 0.6) alpha 1", "pointingLeftTriangle (60, 125, 20, 100) alpha 1",
			"charImage4 (600, 25, 100, 100) alpha 1", "pointingLeftTriangle (720, 25, 20, 0.9) alpha 1", "pointingRightTriangle (740, 25, 20, 100) alpha 1",
			"charImage5 (600, 125, 100, 100) alpha 1", "pointingLeftTriangle (720, 125, 20, 1) alpha 1", "pointingRightTriangle (740, 125, 20, 100) alpha 1",
		}, GUI.drawn.ConvertAll(drawing => drawing.ToString()));
	}
}
