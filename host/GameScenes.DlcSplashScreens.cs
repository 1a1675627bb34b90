// The two DLC splash screens: the screen's handler with its buy and back buttons.
using UnityEngine;

public static partial class GameScenes
{
	static void ComposeDlcSplashScreen<THandler>(string sceneName) where THandler : ButtonHandler
	{
		GameObject screen = new GameObject(sceneName);
		tk2dSpriteCollectionData sprites = AddSpriteCollection(screen);
		screen.AddComponent<THandler>();
		AddSpriteButton(screen, "BuyButton", sprites);
		AddSpriteButton(screen, "BackButton", sprites);
	}
}
