// Stand-in for Unity Ads (outside code, not this project's): whether a rewarded ad is ready and
// showing one with a callback for its result. No network: an ad is ready unless the host says
// the ad side has none, and a shown ad finishes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// Stand-in's own: the ad side's answer to IsReady.
		public static bool ready = true;

		public static bool IsReady (string placementId) => ready;

		public static void Show (string placementId, ShowOptions options)
		{
			options.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
