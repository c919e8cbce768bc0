// Stands in for the Unity engine: Debug, logging to the console's error stream.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4
	}

	public static class Debug
	{
		// Set unityLogger.logEnabled = false to silence the log.
		public static Logger unityLogger { get; } = new Logger();

		static void Write(LogType type, object message) { Application.Report(type, message == null ? "Null" : message.ToString()); }
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		/// <summary>
		/// Both do nothing in this stub, unlike Unity, where Break pauses the editor and DebugBreak
		/// breaks into an attached native debugger.
		/// </summary>
		public static void Break() { }
		public static void DebugBreak() { }
	}

	public class Logger
	{
		public bool logEnabled { get; set; } = true;
	}
}
