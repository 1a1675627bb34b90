using System;
using UnityEngine;

namespace TordeRel.GamersNetwork
{
	// Achievements, leaderboards and sign-in: every call is handed to the implementation the game adds;
	// nothing happens while disabled.
	public abstract class GamersNetwork : SingletonMonoBehaviour<GamersNetwork>
	{
		public bool disabled;
		public bool useDebugImplementation;

		public event Action OnPlayerAuthenticated;
		public event Action OnPlayerLoggedOut;

		private IGamersNetworkImplementation _implementation;
		private bool _implementationsAdded;

		public bool isPlayerAuthenticated
		{
			get
			{
				IGamersNetworkImplementation implementation = _GetImplementation();
				return implementation != null && implementation.isPlayerAuthenticated;
			}
		}

		protected abstract GamersNetworkError _AddImplementations();

		protected void AddImplementation(IGamersNetworkImplementation implementation)
		{
			if (implementation == null)
			{
				Debug.LogError("GamersNetwork: no implementation to add");
				return;
			}
			_implementation = implementation;
		}

		protected void Start()
		{
			_GetImplementation();
		}

		// The implementation to hand calls to (added once, at start-up), or null while disabled
		private IGamersNetworkImplementation _GetImplementation()
		{
			if (disabled)
			{
				return null;
			}
			if (!_implementationsAdded)
			{
				_implementationsAdded = true;
				_AddImplementations();
			}
			return _implementation;
		}

		private static IGamersNetworkImplementation _GetActiveImplementation()
		{
			if (!DoesInstanceExist())
			{
				return null;
			}
			return Instance._GetImplementation();
		}

		private void _OnAuthenticationFinished(bool isAuthenticated)
		{
			Action handler = isAuthenticated ? OnPlayerAuthenticated : OnPlayerLoggedOut;
			if (handler != null)
			{
				handler();
			}
		}

		// Signs the player in
		public static void Initialize()
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			if (implementation != null)
			{
				implementation.Authenticate(Instance._OnAuthenticationFinished);
			}
		}

		public static Achievement GetAchievement(string achievementID)
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			return implementation != null ? implementation.GetAchievement(achievementID) : null;
		}

		public static void ReportAchievement(string achievementID, float percent)
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			if (implementation != null)
			{
				implementation.ReportAchievement(achievementID, percent);
			}
		}

		public static void ReportLeaderboardScore(string leaderboardID, long score)
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			if (implementation != null)
			{
				implementation.ReportLeaderboardScore(leaderboardID, score);
			}
		}

		public static void ShowAchievements()
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			if (implementation != null)
			{
				implementation.ShowAchievements();
			}
		}

		public static void ShowLeaderboard()
		{
			ShowLeaderboard(null);
		}

		public static void ShowLeaderboard(string leaderboardID)
		{
			IGamersNetworkImplementation implementation = _GetActiveImplementation();
			if (implementation != null)
			{
				implementation.ShowLeaderboard(leaderboardID);
			}
		}
	}
}
