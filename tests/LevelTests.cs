/*
 * Plays through the opening scenes to the level, then checks walking, walls, a readable note, a
 * door, the camera and the ambient sound by holding keys for counted frames and reading positions,
 * animator values, drawings and audio clips.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void ArrowsWalkThePlayerOnlyInTheGame()
	{
		playerFollow story = Game();
		Animator anim = story.Player.GetComponent<Animator>();
		Frames(20, KeyCode.RightArrow);
		// The player walks 0.1 a frame: 20 frames right reach 2, then 10 frames left come back to
		// 1.
		Assert.Equal(2f, story.Player.transform.position.x);
		Assert.True(anim.GetBool("walking"));
		Assert.False(anim.GetBool("leftFlip"));
		Frames(10, KeyCode.LeftArrow);
		Assert.Equal(1f, story.Player.transform.position.x);
		Assert.True(anim.GetBool("leftFlip"));
		story.currentMenu = "Busy";
		story.BusyCounter = 100;
		// While the story is Busy, arrows neither move the player nor set walking.
		Frames(10, KeyCode.RightArrow);
		Assert.Equal(1f, story.Player.transform.position.x);
		Assert.False(anim.GetBool("walking"));
	}

	[Fact]
	public void WallPushesThePlayerBack()
	{
		playerFollow story = Game();
		Frames(60, KeyCode.LeftArrow);
		// The wall lets the player reach -2.1, and the first frame without keys pushes it back to
		// -2.
		Assert.Equal(-2.1f, story.Player.transform.position.x);
		Frames(1);
		Assert.Equal(-2f, story.Player.transform.position.x);
	}

	[Fact]
	public void WallWithPushLeftPushesLeft()
	{
		playerFollow story = Game();
		Stahp wall = Find<Stahp>();
		wall.PushLeft = true;
		wall.transform.position = new Vector3(3, 0, 0);
		Frames(60, KeyCode.RightArrow);
		Assert.Equal(2.1f, story.Player.transform.position.x);
		Frames(1);
		Assert.Equal(2f, story.Player.transform.position.x);
	}

	[Fact]
	public void UpAtATextShowsItAndHoldsThePlayerUntilUpAgain()
	{
		playerFollow story = Game();
		PlayerInteract note = Find<PlayerInteract>();
		Frames(1, KeyCode.UpArrow);
		// At the start the player does not overlap the note, so Up shows nothing.
		Assert.False(note.textUp);
		Frames(45, KeyCode.RightArrow);
		Frames(1, KeyCode.UpArrow);
		Assert.NotNull(Drawn(note.textString));
		Frames(5, KeyCode.RightArrow);
		Assert.Equal(4.5f, story.Player.transform.position.x);
		Frames(1, KeyCode.UpArrow);
		Assert.Null(Drawn(note.textString));
		Frames(1, KeyCode.RightArrow);
		// Arrows still do nothing on the frame after the text closes; walking resumes one frame
		// later.
		Assert.Equal(4.5f, story.Player.transform.position.x);
		Frames(1, KeyCode.RightArrow);
		Assert.Equal(4.6f, story.Player.transform.position.x);
	}

	[Fact]
	public void DoorPutsThePlayerAtItsDestination()
	{
		playerFollow story = Game();
		Frames(91, KeyCode.RightArrow);
		Frames(1);
		// After 91 frames right, the door has put the player at x 30 by the next frame.
		Assert.Equal(30f, story.Player.transform.position.x);
	}

	[Fact]
	public void CameraFollowsThePlayerAndKeepsBordersOffScreen()
	{
		playerFollow story = Game();
		GameObject[] borders = GameObject.FindGameObjectsWithTag("Border");
		Assert.InRange(Camera.main.WorldToViewportPoint(borders[0].transform.position).x, -0.01f, 0f);
		Frames(20, KeyCode.RightArrow);
		Assert.Equal(2f, story.transform.position.x);
		borders[1].transform.position = new Vector3(8, 0, 0);
		Frames(1);
		// A viewport x of 0 is the screen's left edge and 1 its right, so each border sits just
		// off screen.
		Assert.InRange(Camera.main.WorldToViewportPoint(borders[1].transform.position).x, 1f, 1.01f);
	}

	[Fact]
	public void CameraPlacePicksTheAmbienceAndKeepsItPlaying()
	{
		playerFollow story = Game();
		playerControl player = story.Player.GetComponent<playerControl>();
		Assert.False(story.PlayAmbiance.isPlaying);
		foreach ((int xVal, AudioClip clip) in new[] { (30000, story.CityNoise), (170000, story.DeliNoise), (195000, story.OfficeNoise), (270000, story.PartyNoise) })
		{
			player.xVal = xVal;
			Frames(10);
			Assert.Same(clip, story.PlayAmbiance.clip);
			// Each place starts its clip once and lets it run: ten frames give a time of 0.2
			// seconds, not a restart every frame.
			Assert.Equal(10 * PlayerLoop.frameTime, story.PlayAmbiance.time, 0.001f);
		}
		player.xVal = 100000;
		Frames(1);
		// An xVal of 100000 gives no ambience, so the source stops.
		Assert.False(story.PlayAmbiance.isPlaying);
	}
}
