// Stand-in for the Leadbolt AppTracker plug-in: no network is reached and each call prints what it
// was asked. A module is ready only when a test's own call puts it in ready.
using System;
using System.Collections.Generic;

namespace AppTrackerUnitySDK {

	public static class AppTrackerAndroid {

		public static readonly HashSet<string> ready = new HashSet<string> ();

		public static void startSession (string apiKey) {
			Console.WriteLine ("Leadbolt: start session " + apiKey);
		}

		public static void loadModuleToCache (string placement) {
			Console.WriteLine ("Leadbolt: cache " + placement);
		}

		public static bool isAdReady (string placement) {
			return ready.Contains (placement);
		}

		/// <summary>
		/// Shows the module; a shown ad is used up.
		/// </summary>
		public static void loadModule (string placement) {
			ready.Remove (placement);
			Console.WriteLine ("Leadbolt: show " + placement);
		}
	}
}
