// Stand-in for the Steam achievements and leaderboards service (Steamworks user stats), kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using TordeRel.GamersNetwork;

public class GamersNetworkImplementation_Steam : MonoBehaviour, IGamersNetworkImplementation
{
	// Every score reported, per leaderboard
	public readonly Dictionary<string, List<long>> leaderboardScores = new Dictionary<string, List<long>>();

	// Every achievement report, in order
	public readonly List<string> reportedAchievements = new List<string>();

	// The screens asked for: "Achievements", "Leaderboards" or "Leaderboard:<id>"
	public readonly List<string> shownScreens = new List<string>();

	private readonly Dictionary<string, Achievement> _achievements = new Dictionary<string, Achievement>();
	private bool _isPlayerAuthenticated;

	public bool isPlayerAuthenticated
	{
		get { return _isPlayerAuthenticated; }
	}

	public void Authenticate(Action<bool> finished)
	{
		_isPlayerAuthenticated = true;
		finished(true);
	}

	public Achievement GetAchievement(string achievementID)
	{
		Achievement achievement;
		if (!_achievements.TryGetValue(achievementID, out achievement))
		{
			achievement = new Achievement();
			_achievements.Add(achievementID, achievement);
		}
		return achievement;
	}

	public void ReportAchievement(string achievementID, float percent)
	{
		Achievement achievement = GetAchievement(achievementID);
		achievement.percent = Math.Max(achievement.percent, percent);
		reportedAchievements.Add(achievementID);
	}

	public void ReportLeaderboardScore(string leaderboardID, long score)
	{
		List<long> scores;
		if (!leaderboardScores.TryGetValue(leaderboardID, out scores))
		{
			scores = new List<long>();
			leaderboardScores.Add(leaderboardID, scores);
		}
		scores.Add(score);
	}

	public void ShowAchievements()
	{
		shownScreens.Add("Achievements");
	}

	public void ShowLeaderboard(string leaderboardID)
	{
		shownScreens.Add(leaderboardID == null ? "Leaderboards" : "Leaderboard:" + leaderboardID);
	}
}
