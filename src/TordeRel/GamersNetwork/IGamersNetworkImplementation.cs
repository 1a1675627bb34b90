using System;

namespace TordeRel.GamersNetwork
{
	// A gamers network service (Steam, Game Center, ...) that GamersNetwork hands its calls to
	public interface IGamersNetworkImplementation
	{
		bool isPlayerAuthenticated { get; }

		// Signs the player in; finished tells whether the player is signed in afterwards
		void Authenticate(Action<bool> finished);

		Achievement GetAchievement(string achievementID);
		void ReportAchievement(string achievementID, float percent);
		void ReportLeaderboardScore(string leaderboardID, long score);
		void ShowAchievements();

		// leaderboardID null: all leaderboards
		void ShowLeaderboard(string leaderboardID);
	}
}
