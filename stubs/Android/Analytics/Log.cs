// Stand-in for the Java analytics SDK's Log class: the SDK's log lines, printed on standard output
// with their level; the *Debug forms only while its debug flag is on.
using System;
using Android.Runtime;

namespace AnalyticsSdk
{
	[Register ("com/google/analytics/tracking/android/Log")]
	public static class Log
	{
		static bool debug;

		public static void setDebug (bool debug) => Log.debug = debug;

		public static bool isDebugEnabled () => debug;

		/// <summary>
		/// Returns the length of the line printed (0 when nothing is).
		/// </summary>
		static int Print (string level, string message, bool onlyDebug = false)
		{
			if (onlyDebug && !debug)
				return 0;
			var line = "GAV2 " + level + ": " + message;
			Console.WriteLine (line);
			return line.Length;
		}

		public static int d (string message) => Print ("D", message);
		public static int dDebug (string message) => Print ("D", message, true);
		public static int e (string message) => Print ("E", message);
		public static int eDebug (string message) => Print ("E", message, true);
		public static int i (string message) => Print ("I", message);
		public static int iDebug (string message) => Print ("I", message, true);
		public static int v (string message) => Print ("V", message);
		public static int vDebug (string message) => Print ("V", message, true);
		public static int w (string message) => Print ("W", message);
		public static int wDebug (string message) => Print ("W", message, true);
	}
}
