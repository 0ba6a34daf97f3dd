// Stand-ins for the ad services, ConsoliAds and Unity Ads (UnityEngine.Advertisements): no ad is
// shown, the call is printed. Unity Ads is always ready, and an ad ends with the result held in
// Advertisement.result: Finished, unless a test sets another.
using System;

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds();
	public int lastShown = -1;

	public void ShowInterstitial(int place) {
		lastShown = place;
		Console.WriteLine("ad: interstitial " + place);
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string placementId) {
			return true;
		}

		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("ad: " + placementId + " " + result);
			// Unlike Unity Ads, the callback runs before Show returns.
			options.resultCallback(result);
		}
	}
}
