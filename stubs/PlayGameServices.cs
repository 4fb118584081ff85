// Stand-in for the Google Play game services plug-in (Prime31.PlayGameServices) and the game's
// settings for it (GSConfig). Nothing is sent: each call prints what it would send.
using System;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static void submitScore(string leaderboardId, long score, string tag)
		{
			Console.WriteLine("submitScore " + leaderboardId + " " + score);
		}
	}
}

public static class GSConfig
{
	public static string LeaderBoardID = "leaderboard";

	public static void CheckAchievments()
	{
		Console.WriteLine("CheckAchievments");
	}
}
