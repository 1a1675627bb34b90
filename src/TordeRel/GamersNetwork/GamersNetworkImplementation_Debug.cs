using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.GamersNetwork
{
	// Gamers network for debugging: keeps achievements and best scores in memory and logs every call
	public class GamersNetworkImplementation_Debug : MonoBehaviour, IGamersNetworkImplementation
	{
		private readonly Dictionary<string, Achievement> _achievements = new Dictionary<string, Achievement>();
		private readonly Dictionary<string, long> _bestScores = new Dictionary<string, long>();
		private bool _isPlayerAuthenticated;

		public bool isPlayerAuthenticated
		{
			get { return _isPlayerAuthenticated; }
		}

		public void Authenticate(Action<bool> finished)
		{
			_isPlayerAuthenticated = true;
			Debug.Log("GamersNetwork (debug): player signed in");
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
			achievement.percent = System.Math.Max(achievement.percent, percent);
			Debug.Log("GamersNetwork (debug): achievement " + achievementID + " at " + achievement.percent + "%");
		}

		public void ReportLeaderboardScore(string leaderboardID, long score)
		{
			long best;
			if (!_bestScores.TryGetValue(leaderboardID, out best) || score > best)
			{
				_bestScores[leaderboardID] = score;
			}
			Debug.Log("GamersNetwork (debug): leaderboard " + leaderboardID + " score " + score + ", best " + _bestScores[leaderboardID]);
		}

		public void ShowAchievements()
		{
			foreach (KeyValuePair<string, Achievement> achievement in _achievements)
			{
				Debug.Log("GamersNetwork (debug): " + achievement.Key + " " + achievement.Value.percent + "%");
			}
		}

		public void ShowLeaderboard(string leaderboardID)
		{
			foreach (KeyValuePair<string, long> bestScore in _bestScores)
			{
				if (leaderboardID == null || leaderboardID == bestScore.Key)
				{
					Debug.Log("GamersNetwork (debug): " + bestScore.Key + " best " + bestScore.Value);
				}
			}
		}
	}
}
