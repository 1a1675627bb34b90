// Stand-in for 2D Toolkit's (Unikron Software) tk2dSpriteDefinition: one named sprite of a sprite collection.
public class tk2dSpriteDefinition
{
	public string name;
}
