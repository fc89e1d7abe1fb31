// Plain stand-in for the Google Play Games plug-in: a sign-in and leaderboard service kept on this machine.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public void ShowLeaderboardUI(string lbId)
		{
			UnityStandIn.Player.Output.Add("leaderboard " + lbId + ": " + string.Join(", ", ScoresOf(lbId)));
		}
	}
}
