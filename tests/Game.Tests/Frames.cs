using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part for the tests: runs frames at real speed so that replies from the server
/// stand-in arrive, and keeps the game's saved data in a folder of the test run.
/// </summary>
static class Frames
{
	[ModuleInitializer]
	internal static void Init()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
	}

	/// <summary>
	/// Runs the frames, then on while the game waits for a reply (its waiting overlay shows).
	/// </summary>
	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 30f)
		{
			PlayerLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		Until(() => null == WaitingUI.main || !WaitingUI.main.isActive, 5f);
	}

	public static bool Until(Func<bool> done, float seconds = 15f)
	{
		for (float t = 0; t < seconds && !done(); t += 1f / 30f)
		{
			PlayerLoop.Tick(1f / 30f);
			Thread.Sleep(2);
		}
		return done();
	}
}
