// Stand-in for the Unity engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms): Social
// forwards to Social.Active; with none, nobody is signed in and reports answer false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active != null ? Active.localUser : Nobody.Instance; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null) Active.ReportProgress(achievementID, progress, callback);
			else if (callback != null) callback(false);
		}

		public static void ShowAchievementsUI() { if (Active != null) Active.ShowAchievementsUI(); }

		public static void ShowLeaderboardUI() { if (Active != null) Active.ShowLeaderboardUI(); }

		// The local user while no platform is active: never signed in.
		class Nobody : ILocalUser
		{
			public static readonly Nobody Instance = new Nobody();
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}
	}
}
