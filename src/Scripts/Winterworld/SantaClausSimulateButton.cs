/*
 * Reskins a SpriteButton with Santa Claus sprites, but only when the current region belongs to
 * Winterworld and a sprite collection is assigned. A button whose down sprite is the juggernaut
 * deactivated name gets the deactivated Santa Claus sprite for every state. Any other button gets
 * the active sprite for down and the normal one for the rest, and the tk2dSprite then switches to
 * the collection's up sprite.
 */
using UnityEngine;

public class SantaClausSimulateButton : MonoBehaviour
{
    [SerializeField] private tk2dSpriteCollectionData spriteCollectionData;

    private void Awake()
    {
        if (!SingletonMonoBehaviour<TordeRel.Winterworld>.Instance.IsCurrentRegionOfWorld() || spriteCollectionData == null) return;

        var spriteButton = GetComponent<SpriteButton>();
        if (IsDeactivatedButton(spriteButton))
        {
            spriteButton.down = "buttons_small_santaclaus_deactivated";
            spriteButton.up = "buttons_small_santaclaus_deactivated";
            spriteButton.disabled = "buttons_small_santaclaus_deactivated";
            spriteButton.over = "buttons_small_santaclaus_deactivated";
        }
        else
        {
            spriteButton.down = "buttons_small_santaclaus_active";
            spriteButton.up = "buttons_small_santaclaus_normal";
            spriteButton.disabled = "buttons_small_santaclaus_normal";
            spriteButton.over = "buttons_small_santaclaus_normal";
        }

        var sprite = GetComponent<tk2dSprite>();
        sprite.SwitchCollectionAndSprite(spriteCollectionData, spriteCollectionData.GetSpriteIdByName(spriteButton.up));
    }

    private static bool IsDeactivatedButton(SpriteButton spriteButton)
    {
        return spriteButton.down == "buttons_small_juggernaut_deactivated";
    }
}
