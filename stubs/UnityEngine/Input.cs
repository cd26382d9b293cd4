// Stand-in for the Unity engine, not the engine: keys, layers, the 2D overlap test and the screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		/// <summary>True only on the first frame that the key is held.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !heldBefore.Contains(key);
		}
	}

	public static class LayerMask
	{
		// The layers that the project's objects stand on, by number.
		static readonly string[] layers = { "Default", "Player", "NoGo" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(layers, layerName);
		}
	}

	public static class Physics2D
	{
		/// <summary>The colliders whose box overlaps the area between two corners and whose object's layer is in the mask.</summary>
		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask)
		{
			List<Collider2D> found = new List<Collider2D>();
			foreach (Collider2D collider in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Bounds box = collider.bounds;
				if ((layerMask & 1 << collider.gameObject.layer) != 0
					&& box.min.x < Math.Max(pointA.x, pointB.x) && box.max.x > Math.Min(pointA.x, pointB.x)
					&& box.min.y < Math.Max(pointA.y, pointB.y) && box.max.y > Math.Min(pointA.y, pointB.y))
				{
					found.Add(collider);
				}
			}
			return found.ToArray();
		}
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}
}
