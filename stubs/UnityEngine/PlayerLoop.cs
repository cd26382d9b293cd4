// Stand-in for the Unity engine, not the engine: the player loop, which the host (the example, or a test)
// steps one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Seconds of one frame, as Unity's fixed time step.</summary>
		public const float frameTime = 0.02f;
		public static int frameCount;
		/// <summary>Fixed steps run in each frame; Unity runs none, one or several where the frame rate differs from
		/// the physics rate.</summary>
		public static int fixedStepsPerFrame = 1;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>Empties the scene, so that a new one can be built.</summary>
		public static void NewScene()
		{
			GameObject.all.Clear();
			started.Clear();
			frameCount = 0;
			fixedStepsPerFrame = 1;
			ReleaseKeys();
			GUI.drawn.Clear();
		}

		/// <summary>Lets go of every key between two frames.</summary>
		public static void ReleaseKeys()
		{
			Input.held.Clear();
		}

		/// <summary>One frame with these keys held: Start on each new behaviour, then FixedUpdate (fixedStepsPerFrame
		/// times), Update and OnGUI on every behaviour, found by name as Unity does.</summary>
		public static void Step(params KeyCode[] keys)
		{
			Input.heldBefore = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			MonoBehaviour[] behaviours = Array.ConvertAll(Object.FindObjectsOfType(typeof(MonoBehaviour)), found => (MonoBehaviour)found);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (started.Add(behaviour))
				{
					Call(behaviour, "Start");
				}
			}
			for (int i = 0; i < fixedStepsPerFrame; i++)
			{
				Call(behaviours, "FixedUpdate");
			}
			Call(behaviours, "Update");
			GUI.drawn.Clear();
			Call(behaviours, "OnGUI");
			foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
			{
				if (source.isPlaying)
				{
					source.time += frameTime;
				}
			}
			frameCount++;
		}

		static void Call(MonoBehaviour[] behaviours, string method)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Call(behaviour, method);
			}
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
		}
	}
}
