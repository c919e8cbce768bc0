// The start: plays Unity's part. Loads the first scene, runs frames, prints the screen as text
// and takes typed taps.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	const float frameTime = 1f / 30f;

	static void Main(string[] args)
	{
		SceneManager.LoadScene("LogoScene");
		Run(3f);
		Console.WriteLine(ScreenText.Dump());
		Console.WriteLine("commands: show | tap <button> | type <field> <text> | call <Component> <Method> [args] | wait <seconds> | quit");
		string line;
		while (null != (line = Console.ReadLine()))
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (0 == words.Length || "show" == words[0])
			{
			}
			else if ("quit" == words[0])
			{
				break;
			}
			else if ("tap" == words[0] && 1 < words.Length)
			{
				if (!ScreenText.Tap(string.Join(" ", words, 1, words.Length - 1)))
					Console.WriteLine("no such button");
			}
			else if ("type" == words[0] && 2 < words.Length)
			{
				if (!ScreenText.Type(words[1], string.Join(" ", words, 2, words.Length - 2)))
					Console.WriteLine("no such field");
			}
			else if ("call" == words[0] && 2 < words.Length)
			{
				if (!ScreenText.Call(words[1], words[2], words[3..]))
					Console.WriteLine("no such component or method");
			}
			else if ("wait" == words[0] && 1 < words.Length && float.TryParse(words[1], out float seconds))
			{
				Run(seconds);
			}
			else
			{
				Console.WriteLine("unknown command");
				continue;
			}
			Run(1f);
			Console.WriteLine(ScreenText.Dump());
		}
	}

	// Runs frames for the given game time, at real speed so replies from the server arrive.
	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += frameTime)
		{
			PlayerLoop.Tick(frameTime);
			Thread.Sleep(5);
		}
	}
}
