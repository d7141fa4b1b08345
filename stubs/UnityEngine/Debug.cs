// Stand-in for UnityEngine.Debug: messages go to the console (errors to standard error).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Console.Out.WriteLine(message?.ToString()); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message?.ToString()); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message?.ToString()); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
	}
}
