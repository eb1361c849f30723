// Stand-in for the Google Play Games sign-in service. There is no Google account here: sign-in
// and every report call back false, and the achievement and leaderboard screens print a line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static void Activate ()
		{
			Social.Active = new PlayGamesPlatform ();
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback)
		{
			callback (false);
		}

		public void SetGravityForPopups (BasicApi.Gravity gravity)
		{
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			callback (false);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			callback (false);
		}

		public void ShowAchievementsUI ()
		{
			Debug.Log ("Play Games: achievements screen");
		}

		public void ShowLeaderboardUI ()
		{
			Debug.Log ("Play Games: leaderboard screen");
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum Gravity
	{
		BOTTOM
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
}
