// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad is shown here: a video is
// always ready and ends Finished, unless a test sets ready or result.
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

		public static bool IsReady(string placementId)
		{
			return ready;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			options.resultCallback(result);
		}
	}
}
