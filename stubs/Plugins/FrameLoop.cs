// Shared by the plug-in replacements: runs their per-frame work from the Unity stand-in's player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Plugins
{
	internal static class FrameLoop
	{
		static readonly List<Action> s_Updates = new List<Action>();
		static readonly List<Action> s_NextFrame = new List<Action>();

		static FrameLoop()
		{
			PlayerLoop.onUpdate += Update;
		}

		// Called every frame from now on.
		public static void Add(Action update)
		{
			s_Updates.Add(update);
		}

		// Called once on the next frame, on the main thread; may be queued from any thread.
		public static void NextFrame(Action action)
		{
			lock (s_NextFrame)
				s_NextFrame.Add(action);
		}

		static void Update()
		{
			Action[] actions;
			lock (s_NextFrame)
			{
				actions = s_NextFrame.ToArray();
				s_NextFrame.Clear();
			}
			foreach (Action action in actions)
				Run(action);

			foreach (Action update in s_Updates.ToArray())
				Run(update);
		}

		// As in Unity, an exception is logged and the other callbacks still run.
		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
