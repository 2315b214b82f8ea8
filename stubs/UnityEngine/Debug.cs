// Stands in for Unity's console outside Unity: each call prints one line to standard output.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log (object message)
		{
			// Unity adds no such prefix.
			Console.WriteLine ("Log: " + message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}
}
