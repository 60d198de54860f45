// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: it prints what it would show
// and calls back at once. Whether an ad is ready and how it ends are settings that tests may change.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId)
		{
			return ready;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Unity Ads: " + placementId + " " + result);
			options.resultCallback (result);
		}
	}
}
