/*
 * On Awake, switches this object's tk2dSprite to the named sprite from the assigned collection
 * when the current region belongs to Winterworld; otherwise the sprite is left unchanged.
 */
using UnityEngine;

public class SantaClausSprite : MonoBehaviour
{
    [SerializeField] private tk2dSpriteCollectionData spriteCollectionData;
    [SerializeField] private string spriteName;

    void Awake()
    {
        if (spriteCollectionData != null && SingletonMonoBehaviour<TordeRel.Winterworld>.Instance.IsCurrentRegionOfWorld())
        {
            var sprite = GetComponent<tk2dSprite>();
            sprite.SwitchCollectionAndSprite(spriteCollectionData, spriteCollectionData.GetSpriteIdByName(spriteName));
        }
    }
}
