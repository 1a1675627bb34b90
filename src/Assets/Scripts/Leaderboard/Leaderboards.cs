/*
 * Holds the game's leaderboards, each named after the field that stores it, and maps isle numbers
 * to the per-isle boards. As with achievements, Awake runs MemberNames.Set so that each field's
 * name becomes the leaderboard ID which Report sends to the gamers network; renaming a field
 * changes that ID. GetLeaderboardList returns all of these by reflection, the overall boards
 * included, while GetRegionLevelLeaderboard covers only the per-isle boards.
 */
using UnityEngine;
using System.Collections.Generic;

// Base class for leaderboards
[System.Serializable]
public class BridgeLeaderboard : IMemberName
{
    // Constructors
    public BridgeLeaderboard()
    {
    }

    // Public methods
    public void Report( long score )
    {
        // The ID is null until Leaderboards.Awake has assigned the field names.
        TordeRel.GamersNetwork.GamersNetwork.ReportLeaderboardScore( leaderboardID, score );
    }

    // Public
    public string MemberName { get; set; }
    public string leaderboardID { get { return MemberName; } }
}

// Singleton to find out what leaderboards the player has to show
// This script assigns IDs to the leaderboards
public class Leaderboards : SingletonMonoBehaviour<Leaderboards>
{
    #region Level leaderboards 

	/// <summary>
	/// The numbers in these names do not follow the isle order: Winterworld maps to Region8Total
	/// and Easterworld to Region9Total, while the Dlc2Trains isles use 10 to 12.
	/// </summary>
	public BridgeLeaderboard Region0Total;
	public BridgeLeaderboard Region1Total;
	public BridgeLeaderboard Region2Total;
	public BridgeLeaderboard Region3Total;
	public BridgeLeaderboard Region4Total;
		
	public BridgeLeaderboard Region5Total;
	public BridgeLeaderboard Region6Total;
	public BridgeLeaderboard Region7Total;
    
    public BridgeLeaderboard Dlc2TrainsRegion10Total;
    public BridgeLeaderboard Dlc2TrainsRegion11Total;
    public BridgeLeaderboard Dlc2TrainsRegion12Total;
    
    public BridgeLeaderboard Region8Total;
    public BridgeLeaderboard Region9Total;
		
    #endregion

    /// <summary>
    /// The overall boards have no isle mapping and are reached only through these fields or
    /// GetLeaderboardList.
    /// </summary>
    public BridgeLeaderboard Overall;
    public BridgeLeaderboard Overall_Camatuga;
    public BridgeLeaderboard Overall_DLC1;
    public BridgeLeaderboard Overall_Dlc2Trains;
    public BridgeLeaderboard Overall_Winterworld;
    public BridgeLeaderboard Overall_Easterworld;

    // Public methods
    public BridgeLeaderboard GetRegionLevelLeaderboard(int region)
    {
        switch (region)
        {
            case (int)IslesNames.LandWest: return Region0Total;
            case (int)IslesNames.LandCentral: return Region1Total; 
            case (int)IslesNames.LandRidge: return Region2Total;
            case (int)IslesNames.LandEast: return Region3Total;
            case (int)IslesNames.LandTamassee: return Region4Total;
            case (int)IslesNames.SlopeMania_Isle1: return Region5Total;
            case (int)IslesNames.SlopeMania_Isle2: return Region6Total;
            case (int)IslesNames.SlopeMania_Isle3: return Region7Total;
            case (int)IslesNames.Winterworld: return Region8Total;
            case (int)IslesNames.Easterworld: return Region9Total; 
            case (int)IslesNames.Dlc2Trains_Isle1: return Dlc2TrainsRegion10Total;
            case (int)IslesNames.Dlc2Trains_Isle2: return Dlc2TrainsRegion11Total; 
            case (int)IslesNames.Dlc2Trains_Isle3: return Dlc2TrainsRegion12Total; 
        }

        // Unknown isle numbers return null, so callers must check before calling Report.
        return null;
    }

    protected override void Awake()
    {
        // A disabled component skips the base setup and the ID assignment, leaving every
        // leaderboard ID null.
        if( !enabled )
            return;

        base.Awake();

        // Copy member name into members
        MemberNames.Set(this);
    }

    public List<BridgeLeaderboard> GetLeaderboardList()
    {
        return MemberList.GetPublicMembersOfType<BridgeLeaderboard>(this);
    }
}
