/*
 * Gives each achievement an ID equal to the name of the field that holds it, maps isle numbers to
 * per-vehicle achievements, and sends unlock progress to the gamers network. In Awake,
 * MemberNames.Set writes each public BridgeAchievement field's own name into its MemberName, so
 * the field name is the ID that Report uses, and renaming a field changes the ID sent to the
 * network. Report only forwards a percentage higher than the one the network already holds, then
 * shows a popup when a level controller exists and logs an analytics event. Awake also subscribes
 * to the player profile, so the parcel rain achievement is reported once the Santa Claus explosion
 * count reaches its threshold.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using TordeRel.GamersNetwork;

// Base class for achievements
[System.Serializable]
public class BridgeAchievement : IMemberName
{
    // Constructors
    public BridgeAchievement()
    {
    }

    // Public methods
    public void Report( float percent = 100 )
    {
        // With no network instance there is nothing to report to, so the progress is dropped.
        if( !GamersNetwork.DoesInstanceExist() )
            return;

        // The lookup key is the field name copied in by MemberNames.Set, so achievement IDs on the
        // network must match the field names in Achievements.
        Achievement achievement = GamersNetwork.GetAchievement(achievementID);
        if (achievement == null)
            return;

        // Progress only moves upward: with 40 stored, Report(100) goes through, while Report(30)
        // or a repeat of the stored 40 does nothing, so the popup and analytics event are not
        // raised again for the same progress.
        if ( achievement.percent < percent )
        {
            GamersNetwork.ReportAchievement(achievementID, percent);

            // Reports made while no LevelController exists still reach the network but show no
            // popup.
            if (LevelController.DoesInstanceExist())
                LevelController.Instance.ShowAchievementPopup(this);

            // Send event to flurry
            Dictionary<string,string> parameters = new Dictionary<string,string>();
            // The analytics event carries only the ID; the percentage is not sent.
            parameters.Add("id", achievementID);
            Flurry.LogEvent("Achievement", parameters);

            Debug.Log("Achievement: " + achievementID + " " + Mathf.RoundToInt(percent) + "%");
        }
    }

    // Public
    public string MemberName { get; set; }
    /// <summary>
    /// Read-only alias of MemberName, which stays null until Achievements.Awake has run
    /// MemberNames.Set.
    /// </summary>
    public string achievementID { get { return MemberName; } }
}

// Singleton to find out what achievements the player has unlocked
// This script assigns IDs to the achievements
public class Achievements : SingletonMonoBehaviour<Achievements> {
    /// <summary>
    /// Threshold for the parcel rain achievement; with the default of 20, a count of 20 or more
    /// from the player profile unlocks it. Being an int, this field is skipped by both
    /// GetAchievementList and MemberNames.Set.
    /// </summary>
    public int winterworld_ParcelRain_SantaClausExplosionCount = 20;

    // Ids of the achievemnts
    public BridgeAchievement LandWestDoneWithCar;
    public BridgeAchievement LandWestDoneWithTruck;
    public BridgeAchievement LandWestDoneWithJuggernaut;
    public BridgeAchievement LandCentralDoneWithCar;
    public BridgeAchievement LandCentralDoneWithTruck;
    public BridgeAchievement LandCentralDoneWithJuggernaut;
    public BridgeAchievement LandRidgeDoneWithCar;
    public BridgeAchievement LandRidgeDoneWithTruck;
    public BridgeAchievement LandRidgeDoneWithJuggernaut;
    public BridgeAchievement LandEastDoneWithCar;
    public BridgeAchievement LandEastDoneWithTruck;
    public BridgeAchievement LandEastDoneWithJuggernaut;
    public BridgeAchievement LandTamasseeDoneWithCar;
    public BridgeAchievement LandTamasseeDoneWithTruck;
    public BridgeAchievement LandTamasseeDoneWithJuggernaut;

    public BridgeAchievement Score100000Reached;
    public BridgeAchievement Score500000Reached;
    public BridgeAchievement Score1000000Reached;

    public BridgeAchievement AllOptionalLevelsDone;
    public BridgeAchievement AllLevelsWithTruckDone;

    public BridgeAchievement LevelBuiltCompletlyOutOfWoodTruckDone;
    public BridgeAchievement LevelDoneWith3000Left;
    public BridgeAchievement LevelDoneWith10000Left;
    public BridgeAchievement LevelDoneWith15000Left;
    public BridgeAchievement LevelDoneWith20000Left;
    public BridgeAchievement LevelDoneWith25000Left;

    public BridgeAchievement Simulated25TimesOnSameBrdige;
    public BridgeAchievement LevelDoneButAtLeastOneElementBroke;
    public BridgeAchievement FirstLevelNotBuiltForRequirements;
    public BridgeAchievement EmptyLevelSimulated;
    public BridgeAchievement VehicleFlyingAtLeast5GridUnitsHigh;
    public BridgeAchievement OneVehicleReachedTheGoalTheOtherFellApart;
    public BridgeAchievement LevelPostedOnSocialMedia;

    public BridgeAchievement SlopeMania_Isle1_Car;
    public BridgeAchievement SlopeMania_Isle1_Truck;
    public BridgeAchievement SlopeMania_Isle1_Juggernaut;
    public BridgeAchievement SlopeMania_Isle2_Car;
    public BridgeAchievement SlopeMania_Isle2_Truck;
    public BridgeAchievement SlopeMania_Isle2_Juggernaut;
    public BridgeAchievement SlopeMania_Isle3_Car;
    public BridgeAchievement SlopeMania_Isle3_Truck;
    public BridgeAchievement SlopeMania_Isle3_Juggernaut;

    public BridgeAchievement Dlc2Trains_Isle1_Car;
    public BridgeAchievement Dlc2Trains_Isle1_Truck;
    public BridgeAchievement Dlc2Trains_Isle2_Car;
    public BridgeAchievement Dlc2Trains_Isle2_Truck;
    public BridgeAchievement Dlc2Trains_Isle3_Car;
    public BridgeAchievement Dlc2Trains_Isle3_Truck;

    public BridgeAchievement Winterworld_Isle1_Car;
    public BridgeAchievement Winterworld_Isle1_Truck;
    public BridgeAchievement Winterworld_Isle1_Juggernaut;
    public BridgeAchievement Winterworld_ParcelRain;

    public BridgeAchievement Easterworld_Isle1_Car;
    public BridgeAchievement Easterworld_Isle1_Truck;
    public BridgeAchievement Easterworld_Isle1_Juggernaut;

    protected override void Awake()
    {
        // A disabled component skips the base setup, the ID assignment and the event subscription,
        // so its achievement fields keep null IDs.
        if (enabled == false)
            return;

        base.Awake();

        // Copy member name into members
        MemberNames.Set(this);

        // Register events
        PlayerProfile.Instance.WinterworldSantaClausExplosionCountChanged += OnWinterworldSantaClausExplosionCountChanged;
    }

    public List<BridgeAchievement> GetAchievementList()
    {
        // Collects every public BridgeAchievement field by reflection, in the order reflection
        // returns them; adding a public field of that type adds it to this list without further
        // changes.
        return MemberList.GetPublicMembersOfType<BridgeAchievement>(this);
    }

    /// <summary>
    /// Maps an isle number to its car achievement; any number not listed returns null, so callers
    /// must check before calling Report.
    /// </summary>
    public BridgeAchievement GetCarLandAchievement(int region)
    {
        switch (region)
        {
            case (int)IslesNames.LandWest: return LandWestDoneWithCar;
            case (int)IslesNames.LandCentral: return LandCentralDoneWithCar;
            case (int)IslesNames.LandRidge: return LandRidgeDoneWithCar;
            case (int)IslesNames.LandEast: return LandEastDoneWithCar;
            case (int)IslesNames.LandTamassee: return LandTamasseeDoneWithCar;
            case (int)IslesNames.SlopeMania_Isle1: return SlopeMania_Isle1_Car;
            case (int)IslesNames.SlopeMania_Isle2: return SlopeMania_Isle2_Car;
            case (int)IslesNames.SlopeMania_Isle3: return SlopeMania_Isle3_Car;
            case (int)IslesNames.Dlc2Trains_Isle1: return Dlc2Trains_Isle1_Car;
            case (int)IslesNames.Dlc2Trains_Isle2: return Dlc2Trains_Isle2_Car;
            case (int)IslesNames.Dlc2Trains_Isle3: return Dlc2Trains_Isle3_Car;
            case (int)IslesNames.Winterworld: return Winterworld_Isle1_Car;
            case (int)IslesNames.Easterworld: return Easterworld_Isle1_Car;
        }

        return null;
    }

    public BridgeAchievement GetTruckLandAchievement(int region)
    {
        switch (region)
        {
            case (int)IslesNames.LandWest: return LandWestDoneWithTruck;
            case (int)IslesNames.LandCentral: return LandCentralDoneWithTruck;
            case (int)IslesNames.LandRidge: return LandRidgeDoneWithTruck;
            case (int)IslesNames.LandEast: return LandEastDoneWithTruck;
            case (int)IslesNames.LandTamassee: return LandTamasseeDoneWithTruck;
            case (int)IslesNames.SlopeMania_Isle1: return SlopeMania_Isle1_Truck;
            case (int)IslesNames.SlopeMania_Isle2: return SlopeMania_Isle2_Truck;
            case (int)IslesNames.SlopeMania_Isle3: return SlopeMania_Isle3_Truck;
            case (int)IslesNames.Dlc2Trains_Isle1: return Dlc2Trains_Isle1_Truck;
            case (int)IslesNames.Dlc2Trains_Isle2: return Dlc2Trains_Isle2_Truck;
            case (int)IslesNames.Dlc2Trains_Isle3: return Dlc2Trains_Isle3_Truck;
            case (int)IslesNames.Winterworld: return Winterworld_Isle1_Truck;
            case (int)IslesNames.Easterworld: return Easterworld_Isle1_Truck;
        }

        return null;
    }

    /// <summary>
    /// Unlike the car and truck lookups, this has no case for the Dlc2Trains isles, so those isles
    /// return null here.
    /// </summary>
    public BridgeAchievement GetJuggernautLandAchievement(int region)
    {
        switch (region)
        {
            case (int)IslesNames.LandWest: return LandWestDoneWithJuggernaut;
            case (int)IslesNames.LandCentral: return LandCentralDoneWithJuggernaut;
            case (int)IslesNames.LandRidge: return LandRidgeDoneWithJuggernaut;
            case (int)IslesNames.LandEast: return LandEastDoneWithJuggernaut;
            case (int)IslesNames.LandTamassee: return LandTamasseeDoneWithJuggernaut;
            case (int)IslesNames.SlopeMania_Isle1: return SlopeMania_Isle1_Juggernaut;
            case (int)IslesNames.SlopeMania_Isle2: return SlopeMania_Isle2_Juggernaut;
            case (int)IslesNames.SlopeMania_Isle3: return SlopeMania_Isle3_Juggernaut;
            case (int)IslesNames.Winterworld: return Winterworld_Isle1_Juggernaut;
            case (int)IslesNames.Easterworld: return Easterworld_Isle1_Juggernaut;
        }

        return null;
    }

    /// <summary>
    /// Runs on every count change; once the count is at or past the threshold, each further change
    /// calls Report(100) again, which does nothing when 100 is already stored.
    /// </summary>
    private void OnWinterworldSantaClausExplosionCountChanged(int count)
    {
        if (count >= winterworld_ParcelRain_SantaClausExplosionCount)
            Winterworld_ParcelRain.Report(100);
    }
}
