// Stand-in for Google Play Games (sign-in), a plain replacement: Authenticate succeeds, and the scores
// and achievement progress reported are kept and succeed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		string defaultBoard;

		/// <summary>What was reported, in order: "score BOARD N" or "progress ID P".</summary>
		public readonly List<string> Reports = new List<string>();

		public ILocalUser localUser => this;

		/// <summary>Makes this platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId)
		{
			defaultBoard = leaderboardId;
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Reports.Add("score " + board + " " + score);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Reports.Add("progress " + achievementID + " " + progress);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboard UI: " + defaultBoard);
		}
	}
}
