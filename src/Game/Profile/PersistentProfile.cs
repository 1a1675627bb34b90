using System.Reflection;
using System.Text;
using ProtoBuf;

/// <summary>
/// The player's saved profile (Profile.dat): progress of every level, credits, world and the flags of
/// tutorials, messages and service-code unlocks. Written and read by PlayerProfile through
/// BridgeConstructorSerializer.
/// </summary>
[ProtoContract]
public class PersistentProfile
{
	/// <summary>
	/// Format version of a saved profile, in the order PlayerProfile upgrades old profiles.
	/// </summary>
	public enum Version
	{
		/// <summary>Profiles of v1.2 and earlier, which carry no version.</summary>
		Unknown = 0,
		OldFormat_1_2,
		AddedDlc1,
		InAppCreditSplitDlc1,
		AddedWinterworld,
		AddedEasterworld,
		AddedDlc2Trains,
	}

	/// <summary>
	/// The worlds of the world map; the map's objects are named after these values.
	/// </summary>
	public enum World
	{
		DEFAULT = 0,
		DLC1,
		DLC2_TRAINS,
		WINTERWORLD,
		EASTERWORLD,
	}

	/// <summary>
	/// An int stored together with a check value, so that a value changed outside the game is noticed.
	/// </summary>
	[ProtoContract]
	public class ProtectedInt
	{
		private const int checkMask = 0x5A3C96E1;

		[ProtoMember(1, IsRequired = true)]
		private int storedValue;

		[ProtoMember(2, IsRequired = true)]
		private int checkValue;

		public ProtectedInt()
		{
			Set(0);
		}

		/// <summary>
		/// Hands out the value; false (and <paramref name="value"/> untouched) when value and check value
		/// no longer agree.
		/// </summary>
		public bool Get(ref int value)
		{
			if (checkValue != ComputeCheckValue(storedValue))
			{
				return false;
			}
			value = storedValue;
			return true;
		}

		public void Set(int value)
		{
			storedValue = value;
			checkValue = ComputeCheckValue(value);
		}

		private static int ComputeCheckValue(int value)
		{
			return ~value ^ checkMask;
		}

		public override string ToString()
		{
			int value = 0;
			return Get(ref value) ? value.ToString() : "invalid";
		}
	}

	private const Version newestVersion = Version.AddedDlc2Trains;

	[ProtoMember(1)]
	public Version saveGameVersion;

	[ProtoMember(2)]
	public LevelProfile[] levelProfiles;

	[ProtoMember(3)]
	public ProtectedInt ingameCredits = new ProtectedInt();

	[ProtoMember(4)]
	public World currentWorld;

	[ProtoMember(5)]
	public int GetSocialFriendInvited;

	[ProtoMember(6)]
	public int winterworldSantaClausExplosionCount;

	[ProtoMember(7)]
	public bool Dlc1UnlockedByServiceCode;

	[ProtoMember(8)]
	public bool FreeBuildModeUnlockedByServiceCode;

	[ProtoMember(9)]
	public bool Dlc2TrainsUnlockedByServiceCode;

	[ProtoMember(10)]
	public bool wasDoubleTapReminderTutorialDisplayed;

	[ProtoMember(11)]
	public bool hasPassedOverviewTutorial;

	[ProtoMember(12)]
	public bool hasPassedHintTutorial;

	[ProtoMember(13)]
	public bool hasPassedFineGridTutorial;

	[ProtoMember(14)]
	public bool hasPassedFineGridTutorial2;

	[ProtoMember(15)]
	public bool hasPassedSlopeTutorial;

	[ProtoMember(16)]
	public bool hasPassedCheckpointTutorial;

	[ProtoMember(17)]
	public bool hasPressedHintButton;

	[ProtoMember(18)]
	public bool hasPressedFineGridButton;

	[ProtoMember(19)]
	public bool hasSeenWinterworldDifficultyInfo;

	[ProtoMember(20)]
	public bool hasSeenEasterworldDifficultyInfo;

	[ProtoMember(21)]
	public bool hasSeenWinterworldSlopeManiaRecommendation;

	[ProtoMember(22)]
	public bool hasSeenEasterworldSlopeManiaRecommendation;

	[ProtoMember(23)]
	public bool hasPressedWorldMapMoveButton;

	[ProtoMember(24)]
	public bool hasSeenWinterworldCheckpointMessage;

	[ProtoMember(25)]
	public bool hasSeenWinterworldSlopeMessage;

	[ProtoMember(26)]
	public bool hasSeenWinterworldSantaClausMessage;

	[ProtoMember(27)]
	public bool hasSeenEasterworldCheckpointMessage;

	[ProtoMember(28)]
	public bool hasSeenEasterworldFlowerJointMessage;

	[ProtoMember(29)]
	public bool hasSeenEasterworldSlopeMessage;

	[ProtoMember(30)]
	public bool hasSeenEasterworldEasterBunnyMessage;

	[ProtoMember(31)]
	public bool hasSeenDlc2TrainsWelcomeMessage;

	/// <summary>
	/// Makes a fresh profile: an empty LevelProfile for every level of every region, stamped with the
	/// newest format version.
	/// </summary>
	public void Initialize(int regionCount, int levelsPerRegion)
	{
		levelProfiles = new LevelProfile[regionCount * levelsPerRegion];
		for (int i = 0; i < levelProfiles.Length; i++)
		{
			levelProfiles[i] = new LevelProfile();
		}
		saveGameVersion = newestVersion;
	}

	public override string ToString()
	{
		StringBuilder text = new StringBuilder();
		foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.Name == "levelProfiles")
			{
				continue;
			}
			text.Append(field.Name).Append(" = ").Append(field.GetValue(this)).Append('\n');
		}

		if (levelProfiles == null)
		{
			text.Append("levelProfiles = null\n");
		}
		else
		{
			text.Append("levelProfiles (").Append(levelProfiles.Length).Append("):\n");
			for (int i = 0; i < levelProfiles.Length; i++)
			{
				text.Append("  [").Append(i).Append("] ").Append(levelProfiles[i]).Append('\n');
			}
		}
		return text.ToString();
	}
}
