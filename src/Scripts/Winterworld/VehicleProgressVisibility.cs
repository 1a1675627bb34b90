/*
 * Shows or hides all direct children based on the player's progress with one vehicle. On Awake the
 * state comes from the profile's accomplishment check for the configured vehicle in the current
 * region and level, and vehicle ids not listed there count as visible. After that, each change of
 * the passed vehicle id, in normal or free-build mode, sets visibility by comparing ids.
 */
using UnityEngine;

public class VehicleProgressVisibility : MonoBehaviour
{
    [SerializeField] private VehicleId vehicleId;

    private new Transform transform;

    private void Awake()
    {
        transform = GetComponent<Transform>();

        SingletonMonoBehaviour<PlayerProfile>.Instance.VehiclePassedIDChanged += OnVehiclePassIdChanged;
        SingletonMonoBehaviour<PlayerProfile>.Instance.VehiclePassedID_freeBuildModeChanged += OnVehiclePassIdChanged;

        SetVisible(IsVisible());
    }

    private bool IsVisible()
    {
        var playerProfile = SingletonMonoBehaviour<PlayerProfile>.Instance;

        var region = SingletonMonoBehaviour<RegionLoader>.Instance.currentRegion;
        var level = SingletonMonoBehaviour<LevelLoader>.Instance.currentLevel;

        switch (vehicleId)
        {
            case VehicleId.Car:
                return playerProfile.IsAccomplished(region, level, true);
            case VehicleId.Truck:
                return playerProfile.IsTruckAccomplished(region, level, true);
            case VehicleId.Juggernaut:
                return playerProfile.IsJuggernautAccomplished(region, level, true);
        }

        return true;
    }

    private void OnVehiclePassIdChanged(VehicleId vehicleId)
    {
        // Relies on VehicleId's numeric order: any id equal to or after the configured one shows
        // the children.
        var isVisible = vehicleId >= this.vehicleId;
        SetVisible(isVisible);
    }

    private void SetVisible(bool isVisible)
    {
        transform.SetChildrenActive(isVisible);
    }
}
