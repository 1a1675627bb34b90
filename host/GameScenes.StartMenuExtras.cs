// The start menu's hidden unlock-code button and its GetSocial and Facebook parts.
using UnityEngine;

public static partial class GameScenes
{
	public const string UnlockCodeSceneName = "UnlockCode";

	static partial void ComposeStartMenuExtras(GameObject menu, tk2dSpriteCollectionData sprites)
	{
		// The unlock-code button carries its own handler, so its presses do not reach the start menu's handler.
		GameObject unlockCodeButton = new GameObject("OpenUnlockCodeGuiButton");
		unlockCodeButton.transform.parent = menu.transform;
		unlockCodeButton.AddComponent<OpenUnlockCodeGuiButton>();
		SetSerializedField(unlockCodeButton.AddComponent<OpenUnlockCodeGuiButtonHandler>(), "sceneName", UnlockCodeSceneName);

		GameObject getSocial = new GameObject("GetSocial");
		getSocial.transform.parent = menu.transform;
		GetSocialButtonHandler getSocialHandler = getSocial.AddComponent<GetSocialButtonHandler>();
		foreach (string name in new string[] { "GetSocialAuth", "GetSocialShare", "GetSocialChat" })
		{
			AddSpriteButton(getSocial, name, sprites);
		}
		SpriteButton notificationsButton = AddSpriteButton(getSocial, "GetSocialNotificationsButton", sprites);
		getSocialHandler.notificationsText = Add<tk2dTextMesh>(notificationsButton.gameObject, "NotificationsBadge");
		getSocialHandler.activateWhenNotifications = getSocialHandler.notificationsText.gameObject;

		// Shown while a GetSocial user is signed in; its button's click calls FacebookLogout.Logout.
		GameObject signedIn = AddVisibilityObject(menu, "GetSocialSignedIn");
		signedIn.AddComponent<IsGetSocialAuthenticated>();
		signedIn.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(signedIn.AddComponent<FacebookLogout>().Logout);
		AddVisibilityObject(menu, "GetSocialAvailableOnDevice").AddComponent<IsGetSocialAvailableOnDevice>();

		GameObject facebook = new GameObject("FacebookAuthorizer");
		facebook.transform.parent = menu.transform;
		facebook.AddComponent<FacebookAuthorizerController>();
		facebook.AddComponent<SetFacebookSuffix>();
	}

	// An object a Visibility shows or hides: its mesh renderer and click area.
	static GameObject AddVisibilityObject(GameObject parent, string name)
	{
		GameObject visibilityObject = new GameObject(name);
		visibilityObject.transform.parent = parent.transform;
		visibilityObject.AddComponent<MeshRenderer>();
		visibilityObject.AddComponent<BoxCollider>();
		return visibilityObject;
	}
}
