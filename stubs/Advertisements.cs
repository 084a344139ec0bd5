// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): serves no ad, prints what would appear.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static string gameId;

		public static void Initialize (string gameId) {
			Advertisement.gameId = gameId;
		}

		public static bool isReady () {
			return Advertisement.gameId != null;
		}

		public static void Show () {
			Console.WriteLine ("[unity ad " + Advertisement.gameId + "]");
		}
	}
}
