// Stands in for the Unity engine: Application.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		internal static void Report(LogType type, string message)
		{
			if (Debug.unityLogger.logEnabled)
				Console.Error.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + message);
		}

		/// <summary>
		/// Fixed true; Unity gives false in the editor outside play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform
		{
			get
			{
				// Never an editor or mobile value; anything but Windows or macOS reports
				// LinuxPlayer.
				if (OperatingSystem.IsWindows())
					return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS())
					return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}
		public static string productName { get; set; } = "Game";
		public static int targetFrameRate { get; set; } = -1;
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
		// The user's data folder for the product (GAME_DATA_DIR overrides it).
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), productName);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Set by Quit: the player loop's driver ends when it turns true.
		public static bool isQuitting { get; private set; }

		public static void Quit()
		{
			if (isQuitting)
				return;
			isQuitting = true;
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>(true))
				Messages.Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}
}
