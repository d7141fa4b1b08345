// Stand-in for UnityEngine.Debug: messages go to the console (errors to standard error).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message?.ToString()); }
		public static void LogWarning(object message) { Console.Out.WriteLine("Warning: " + message?.ToString()); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message?.ToString()); }
	}
}
