// Stand-in for Unity Ads (UnityEngine.Advertisements): supported, as on Android, but no network is
// reached, each call prints what it was asked, and no video is ever ready.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId) {
			Console.WriteLine ("Unity Ads: initialize " + appId);
		}

		public static bool IsReady () {
			return false;
		}

		public static void Show () {
			Console.WriteLine ("Unity Ads: show");
		}
	}
}
