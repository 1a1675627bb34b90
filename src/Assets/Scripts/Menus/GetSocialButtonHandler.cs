/*
 * Routes presses on GetSocial menu buttons to GetSocialManager by button name, and keeps a
 * notification badge in step with the manager's counts. On Awake the badge is reset, the handler
 * subscribes to count changes and asks the manager to check for notifications; OnDestroy
 * unsubscribes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GetSocialButtonHandler : ButtonHandler
{
    private static Dictionary<string, int> MappedPages;

    public string OptMappingName = string.Empty;

    GetSocialManager getSocialManager;

    public GameObject activateWhenNotifications;
    public tk2dTextMesh notificationsText;

    void Awake()
    {
        getSocialManager = FindObjectOfType<GetSocialManager>();
        // Hides the badge and shows "0" before any real counts arrive.
        onNotificationCountChanged(0, 0);
        getSocialManager.onNotificationCountChanged += onNotificationCountChanged;
        getSocialManager.CheckForNotifications();
    }

    void onNotificationCountChanged(int activityNotificationCount, int chatNotificationCount)
    {
        Debug.Log("GetSocial Notifications activity=" + activityNotificationCount + " chat=" + chatNotificationCount);
        var notificationCount = activityNotificationCount + chatNotificationCount;
        if((activateWhenNotifications!=null) && (notificationsText!=null))
        {
            activateWhenNotifications.SetActive(notificationCount > 0);
            // Activity and chat counts are summed and capped for display, so 4 + 7 = 11 shows
            // "9+"; the badge updates only when both the object and the text mesh are assigned.
            notificationsText.text = notificationCount > 9 ? "9+" : notificationCount.ToString();
            notificationsText.Commit();
        }
    }

    void OnDestroy()
    {
        getSocialManager.onNotificationCountChanged -= onNotificationCountChanged;
    }

    public override void OnButtonEntered(Button button) { }
    public override void OnButtonExited(Button button) { }
    public override void OnButtonPressed(Button button)
    {
        if (getSocialManager == null)
        {
            return;
        }

        switch (button.name)
        {
            case "GetSocialAuth":
                getSocialManager.Authenticate();
                break;
            case "GetSocialShare":
                getSocialManager.ShowInviteWindow();
                break;
            case "GetSocialChat":
                string activeScene = SceneManager.GetActiveScene().name;
                // Uses OptMappingName when it is set, otherwise the active scene's name.
                getSocialManager.ShowActivity(string.IsNullOrEmpty(OptMappingName) ? activeScene : OptMappingName);
                break;
            case "GetSocialNotificationsButton":
                getSocialManager.ShowNotificationUi();
                break;
        }
    }
}
