/*
 * Adds one to the player profile's Winterworld Santa Claus explosion count each time the first
 * Explosion found among this object's ancestors raises Exploded, and listens only while enabled.
 */
using UnityEngine;

public class CountSantaClausExplosions : MonoBehaviour
{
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
        SingletonMonoBehaviour<PlayerProfile>.Instance.IncrementWinterworldSantaClausExplosionCount();
    }
}
