/*
 * Reacts to the ancestor Explosion's Exploded event by stopping vehicle sounds and waiting for the
 * next fixed update. It then spawns the prefab at this object's position, propels the vehicle and
 * plays the vehicle-exploded sound.
 */
using System.Collections;
using UnityEngine;

public class ExplodeSantaClaus : MonoBehaviour
{
    public GameObject prefab;

    private TordeRel.Explosion explosion;

    void Awake()
    {
        explosion = TordeRel.ObsoleteGameObjectHelper.FindFirstInAncestors<TordeRel.Explosion>(gameObject);
    }

    void OnEnable()
    {
        explosion.Exploded += OnExploded;
    }

    void OnDisable()
    {
        explosion.Exploded -= OnExploded;
    }

    void OnExploded()
    {
        StartCoroutine(AsyncExplode());
    }

    IEnumerator AsyncExplode()
    {
        BridgeController.Instance.StopVehicleSounds();
        yield return new WaitForFixedUpdate();

        ExplodeVehicle();
    }

    void ExplodeVehicle()
    {
        Instantiate(prefab, transform.position, Quaternion.identity);

        // Requires this object to sit exactly two levels below the vehicle's root object.
        GameObject vehicle = transform.parent.parent.gameObject;
        ExplodeJuggernaut.PropelVehicles(vehicle);

        BridgeController.Instance.PlayVehicleExplodedSound(transform);
    }
}
