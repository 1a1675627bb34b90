using System;

namespace TordeRel.UnlockCode
{
	/// <summary>
	/// Hands the result of an accepted service code to the game through its four events.
	/// </summary>
	public static class ServiceCodeHandler
	{
		/// <summary>
		/// What an accepted service code grants.
		/// </summary>
		public enum Grant
		{
			/// <summary>Parameters: currency, amount.</summary>
			Currency,
			/// <summary>Parameters: package, level.</summary>
			AllLevelsUpToGivenLevel,
			/// <summary>Parameters: package, level.</summary>
			Level,
			/// <summary>Parameters: special, second parameter.</summary>
			Special,
		}

		public static event Action<int, int> CurrencyGiven;
		public static event Action<int, int> AllLevelsUpToGivenLevelUnlocked;
		public static event Action<int, int> LevelUnlocked;
		public static event Action<int, int> SpecialUnlocked;

		/// <summary>
		/// Called once a service code has been accepted: raises the event of what it grants with the
		/// code's two parameters.
		/// </summary>
		public static void HandleAcceptedCode(Grant grant, int parameter1, int parameter2)
		{
			Action<int, int> handlers;
			switch (grant)
			{
			case Grant.Currency:
				handlers = CurrencyGiven;
				break;
			case Grant.AllLevelsUpToGivenLevel:
				handlers = AllLevelsUpToGivenLevelUnlocked;
				break;
			case Grant.Level:
				handlers = LevelUnlocked;
				break;
			case Grant.Special:
				handlers = SpecialUnlocked;
				break;
			default:
				throw new ArgumentOutOfRangeException("grant", grant, "Unknown service code grant");
			}

			if (handlers != null)
			{
				handlers(parameter1, parameter2);
			}
		}
	}
}
