// Stand-in for the Unity engine, not the engine: the immediate-mode GUI keeps each frame's draws instead of
// rendering them, so that the host can show them.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);
		public static GUISkin skin;
		/// <summary>What OnGUI drew in the last frame, in order.</summary>
		public static readonly List<Drawing> drawn = new List<Drawing>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new Drawing { texture = image?.name, position = position, alpha = color.a });
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add(new Drawing { text = text, position = position, alpha = color.a });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}
	}

	/// <summary>One draw: a texture, or a label's text, with its rectangle and the alpha of GUI.color.</summary>
	public class Drawing
	{
		public string texture;
		public string text;
		public Rect position;
		public float alpha;

		public override string ToString()
		{
			return texture != null ? texture + " " + position + " alpha " + alpha.ToString("0.###", CultureInfo.InvariantCulture) : "label \"" + text + "\"";
		}
	}

	/// <summary>The GUI event that OnGUI is called for; here OnGUI is called once a frame, to repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public enum EventType
	{
		Repaint
	}

	public class GUIStyle
	{
	}

	public class GUISkin
	{
	}
}
