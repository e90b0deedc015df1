// Stand-in of the Unity Ads service, not the real one: an ad is always ready, and Show ends at once
// with ShowResult.Finished.
namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady (string placementId) { return true; }

		public static void Show (string placementId, ShowOptions options) {
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}
	}
}
