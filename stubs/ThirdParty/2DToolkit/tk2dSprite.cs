// Stand-in for 2D Toolkit's (Unikron Software) tk2dSprite, the plain sprite component.
public class tk2dSprite : tk2dBaseSprite
{
}
