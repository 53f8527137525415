// Stand-in for the Google Play Games sign-in service (GooglePlayGames, not rebuilt): Activate makes a
// fresh, signed-out platform Social.Active; its local user signs in when asked; progress is accepted and
// kept while signed in; the achievements UI prints what is kept, the leaderboard UI only prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		readonly LocalUser user = new LocalUser();

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut()
		{
			user.authenticated = false;
			EngineHost.Print("social signed out");
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok) this.progress[achievementID] = progress;
			EngineHost.Print("social progress " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture) + " " + (ok ? "true" : "false"));
			if (callback != null) callback(ok);
		}

		public void ShowAchievementsUI()
		{
			EngineHost.Print("social achievements ui");
			foreach (KeyValuePair<string, double> p in progress)
				EngineHost.Print("social achievement " + p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture));
		}

		public void ShowLeaderboardUI() { EngineHost.Print("social leaderboard ui"); }

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				EngineHost.Print("social signed in");
				if (callback != null) callback(true);
			}
		}
	}
}
