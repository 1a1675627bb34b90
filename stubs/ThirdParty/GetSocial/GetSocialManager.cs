// Stand-in for the GetSocial social and sign-in service (the maker's GetSocialManager over the GetSocial SDK):
// signs a user in and out, holds the notification counts and records which GetSocial screen was asked for.
// Nothing happens while disabled.
using System;
using GetSocialSdk.Core;
using UnityEngine;

public class GetSocialManager : MonoBehaviour
{
	public static bool disabled;

	public event Action<int, int> onNotificationCountChanged;

	public string lastShownScreen;

	CurrentUser user;
	int activityNotificationCount;
	int chatNotificationCount;

	public bool AppAuthenticated()
	{
		return !disabled && user != null;
	}

	public void Authenticate()
	{
		if (disabled || user != null)
		{
			return;
		}
		user = new CurrentUser(Guid.NewGuid().ToString("N"));
		Debug.Log("GetSocial user signed in: " + user.Id);
	}

	public void LogoutUser()
	{
		if (disabled || user == null)
		{
			return;
		}
		Debug.Log("GetSocial user signed out: " + user.Id);
		user = null;
	}

	public void SetNotificationCounts(int activityCount, int chatCount)
	{
		activityNotificationCount = activityCount;
		chatNotificationCount = chatCount;
	}

	public void CheckForNotifications()
	{
		if (disabled || onNotificationCountChanged == null)
		{
			return;
		}
		onNotificationCountChanged(activityNotificationCount, chatNotificationCount);
	}

	public void ShowInviteWindow()
	{
		ShowScreen("Invite");
	}

	public void ShowActivity(string mappingName)
	{
		ShowScreen("Activity:" + mappingName);
	}

	public void ShowNotificationUi()
	{
		ShowScreen("Notifications");
	}

	void ShowScreen(string screen)
	{
		if (disabled)
		{
			return;
		}
		lastShownScreen = screen;
		Debug.Log("GetSocial shows " + screen);
	}
}
