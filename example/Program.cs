// Does Unity's part for the game's scripts: builds a scene, steps frames with the keys read from standard
// input and shows what each frame drew.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>The level with the story on the Main Camera.</summary>
	public static playerFollow BuildGame()
	{
		// Without this, objects from an earlier build would keep getting Start, Update and OnGUI
		// calls.
		PlayerLoop.NewScene();
		// PlayerInteract finds playerFollow through this tag.
		GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.AddComponent<Camera>();
		playerFollow story = mainCamera.AddComponent<playerFollow>();
		story.PlayMusic = mainCamera.AddComponent<AudioSource>();
		story.PlayAmbiance = mainCamera.AddComponent<AudioSource>();
		story.PlayEffects = mainCamera.AddComponent<AudioSource>();
		story.defaultSkin = new GUIStyle();
		// Runs after the component exists, so each clip name printed by Show is the field's own
		// name.
		Placeholders(story);

		GameObject player = Box("Player", 0);
		// Player is layer 1, so PlayerInteract's mask of 1 << 1 matches only this object.
		player.layer = LayerMask.NameToLayer("Player");
		// Gives the renderer and the collider the same 1×2 box. With the Note's 1×1 box spanning x
		// 4.5 to 5.5 and the strict overlap test, the note opens only while the player's x is
		// strictly between 4 and 6.
		player.GetComponent<Renderer>().size = player.GetComponent<Collider2D>().size = new Vector3(1, 2, 0);
		player.AddComponent<playerControl>();
		player.AddComponent<Animator>();
		story.Player = player;

		new GameObject("Border") { tag = "Border" }.transform.position = new Vector3(-6, 0, 0);
		new GameObject("Border") { tag = "Border" }.transform.position = new Vector3(300, 0, 0);
		GameObject wall = Box("Wall", -3);
		wall.layer = LayerMask.NameToLayer("NoGo");
		wall.AddComponent<Stahp>();
		Box("Note", 5).AddComponent<PlayerInteract>().textString = "Gone to the deli. Back at five.";
		Teleporter door = Box("Door", 10).AddComponent<Teleporter>();
		door.destination = 30000;
		door.Player = player;
		door.TheCamera = mainCamera;
		return story;
	}

	/// <summary>The battle, with its fields as Unity's inspector holds them: every unset name "".</summary>
	public static RPGBehavior BuildBattle()
	{
		PlayerLoop.NewScene();
		RPGBehavior battle = new GameObject("Battle").AddComponent<RPGBehavior>();
		battle.RPGOn = true;
		battle.charName = new[] { "Hero", "Partner", "", "", "Slime", "Bat", "", "" };
		battle.charAbility1 = new[] { "Attack", "", "", "", "", "", "", "" };
		battle.charAbility2 = new[] { "Fireball", "", "", "", "", "", "", "" };
		battle.charAbility3 = new[] { "Heal", "", "", "", "", "", "", "" };
		battle.defaultSkin = new GUISkin();
		Placeholders(battle);
		return battle;
	}

	/// <summary>
	/// Every box gets a renderer and a 1×1 collider, so OverlapAreaAll can find it when its layer
	/// is in the mask.
	/// </summary>
	static GameObject Box(string name, float x)
	{
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, 0, 0);
		box.AddComponent<Renderer>();
		box.AddComponent<Collider2D>();
		return box;
	}

	/// <summary>Sets every clip and texture field to a blank placeholder named as the field.</summary>
	static void Placeholders(MonoBehaviour behaviour)
	{
		// GetFields with no flags returns only public fields.
		foreach (FieldInfo field in behaviour.GetType().GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(behaviour, new AudioClip { name = field.Name });
			}
			else if (field.FieldType == typeof(Texture2D))
			{
				field.SetValue(behaviour, new Texture2D { name = field.Name });
			}
			else if (field.FieldType == typeof(Texture2D[]))
			{
				// Fills the behaviour's existing array in place, so the array must already be
				// created. For example, a two-slot field named x gets textures x0 and x1.
				Texture2D[] textures = (Texture2D[])field.GetValue(behaviour);
				for (int i = 0; i < textures.Length; i++)
				{
					textures[i] = new Texture2D { name = field.Name + i };
				}
			}
		}
	}
}

public static class Program
{
	/// <summary>Each line of input is a key (Up, Down, Left, Right) and how many frames to hold it (1 if none),
	/// or "wait N" for N frames with no key.</summary>
	public static void Main(string[] args)
	{
		playerFollow story = null;
		// In battle mode story stays null, so Show prints only the frame, the draws and the
		// sounds.
		if (args.Length > 0 && args[0] == "battle")
		{
			Scenes.BuildBattle();
		}
		else
		{
			story = Scenes.BuildGame();
		}
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			// "up 3" becomes "upArrow", which parses to UpArrow because case is ignored. A word
			// that names no key makes Enum.Parse throw.
			KeyCode[] keys = words[0] == "wait" ? new KeyCode[0] : new[] { Enum.Parse<KeyCode>(words[0] + "Arrow", true) };
			// A line with no count steps once, so a bare "wait" is one frame.
			int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
			for (int i = 0; i < frames; i++)
			{
				PlayerLoop.Step(keys);
			}
			// Clears held so the next line's first frame sees an empty heldBefore. A repeated key
			// then counts as a new press for GetKeyDown.
			PlayerLoop.ReleaseKeys();
			Show(story);
		}
	}

	static void Show(playerFollow story)
	{
		Console.WriteLine("frame " + PlayerLoop.frameCount + (story != null ? " | menu \"" + story.currentMenu + "\"" : ""));
		// Step clears this list just before OnGUI, so it holds only the last frame's draws.
		foreach (Drawing drawing in GUI.drawn)
		{
			Console.WriteLine("  drew " + drawing);
		}
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
		{
			if (source.isPlaying)
			{
				Console.WriteLine("  plays " + source.clip.name);
			}
		}
		if (story != null)
		{
			Animator anim = story.Player.GetComponent<Animator>();
			// Invariant culture keeps the decimal point the same in any locale.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  player x {0:0.###}, camera x {1:0.###}", story.Player.transform.position.x, story.transform.position.x));
			// GetBool is false for any parameter never set.
			Console.WriteLine("  walking " + anim.GetBool("walking") + ", leftFlip " + anim.GetBool("leftFlip") + ", gaming " + anim.GetBool("gaming") + ", leaveBed " + anim.GetBool("leaveBed"));
		}
	}
}
