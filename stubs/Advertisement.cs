// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched and no network is used. It
// records each ad asked for in Engine.happened, so that the host can show it.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string gameId) {
			initialized = true;
		}

		// An ad is ready once the service has been initialized.
		public static bool IsReady () {
			return initialized;
		}

		public static void Show () {
			Engine.happened.Add ("Unity ad shown");
		}
	}
}
