using System;
using System.Net;
using System.Net.Security;
using TordeRel.UnlockCode;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UnlockCodeAndSocialTests
{
	static void StartToStartMenu(Action<BridgeConstructorApplication> configure)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder(),
			configure == null ? null : root => configure(root.GetComponent<BridgeConstructorApplication>()));
	}

	static bool IsShown(string name)
	{
		return GameObject.Find(name).GetComponent<Renderer>().enabled && GameObject.Find(name).GetComponent<Collider>().enabled;
	}

	[Fact]
	public void GetSocialButtonsSignInShowScreensAndSignOut()
	{
		StartToStartMenu(application => application.useGetSocialPlugin = true);
		GetSocialManager manager = UnityEngine.Object.FindObjectOfType<GetSocialManager>();
		EngineHost.RunFrame();
		Assert.False(IsShown("GetSocialSignedIn"));
		Assert.False(IsShown("GetSocialAvailableOnDevice"));

		EngineHost.Click(GameObject.Find("GetSocialAuth"));
		EngineHost.RunFrame();
		Assert.True(manager.AppAuthenticated());
		Assert.True(IsShown("GetSocialSignedIn"));

		EngineHost.Click(GameObject.Find("GetSocialChat"));
		Assert.Equal("Activity:StartMenu", manager.lastShownScreen);
		EngineHost.Click(GameObject.Find("GetSocialShare"));
		Assert.Equal("Invite", manager.lastShownScreen);
		EngineHost.Click(GameObject.Find("GetSocialNotificationsButton"));
		Assert.Equal("Notifications", manager.lastShownScreen);

		EngineHost.Click(GameObject.Find("GetSocialSignedIn"));
		EngineHost.RunFrame();
		Assert.False(manager.AppAuthenticated());
		Assert.False(IsShown("GetSocialSignedIn"));
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Fact]
	public void GetSocialButtonsDoNothingWithoutThePlugin()
	{
		StartToStartMenu(null);
		GetSocialManager manager = UnityEngine.Object.FindObjectOfType<GetSocialManager>();

		EngineHost.Click(GameObject.Find("GetSocialAuth"));
		EngineHost.Click(GameObject.Find("GetSocialShare"));
		EngineHost.RunFrame();

		Assert.False(manager.AppAuthenticated());
		Assert.Empty(manager.lastShownScreen);
		Assert.False(IsShown("GetSocialSignedIn"));
	}

	[Theory]
	[InlineData(5, 1f, true)]
	[InlineData(4, 1f, false)]
	[InlineData(5, 5.2f, false)]
	public void UnlockButtonLoadsTheUnlockCodeSceneAfterFivePressesWithinFiveSeconds(int presses, float secondsBetween, bool loads)
	{
		StartToStartMenu(null);
		ServiceCodeHandling.sceneToLoadOnExit = null;
		GameObject button = GameObject.Find("OpenUnlockCodeGuiButton");

		for (int i = 0; i < presses; ++i)
		{
			EngineHost.RunFor(secondsBetween);
			EngineHost.Click(button);
		}
		EngineHost.RunFrames(2);

		Assert.Equal(loads ? GameScenes.UnlockCodeSceneName : "StartMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(loads ? "StartMenu" : null, ServiceCodeHandling.sceneToLoadOnExit);
	}

	[Theory]
	[InlineData(false, 2, "full")]
	[InlineData(true, 1, "free")]
	public void UnlockCodeSystemAndFacebookSuffixFollowTheDemoState(bool isDemoVersion, int appId, string facebookSuffix)
	{
		StartToStartMenu(application => application.isDemoVersion = isDemoVersion);

		Assert.Equal(appId, ServiceCodeHandling.appID);
		Assert.Equal("BridgeConstructor", ServiceCodeHandling.productLine);
		Assert.Equal(1, ServiceCodeHandling.appVersionMajor);
		Assert.Equal(4, ServiceCodeHandling.appVersionMinor);
		Assert.Equal(facebookSuffix, UnityEngine.Object.FindObjectOfType<FacebookAuthorizerController>().urlSchemeSuffix);
	}

	[Theory]
	[InlineData("2.10", 2, 10)]
	[InlineData("Version 3", 3, 0)]
	public void VersionNumberGivesMajorAndMinor(string version, int major, int minor)
	{
		SetAppIDForUnlockCodeSystem.SetVersionNumber(version);

		Assert.Equal(major, ServiceCodeHandling.appVersionMajor);
		Assert.Equal(minor, ServiceCodeHandling.appVersionMinor);
	}

	[Theory]
	[InlineData(12, 0, true, "9+")]
	[InlineData(4, 5, true, "9")]
	[InlineData(0, 0, false, "0")]
	public void NotificationBadgeShowsTheCountUpToNine(int activityCount, int chatCount, bool shown, string text)
	{
		StartToStartMenu(application => application.useGetSocialPlugin = true);
		GetSocialManager manager = UnityEngine.Object.FindObjectOfType<GetSocialManager>();
		tk2dTextMesh badge = UnityEngine.Object.FindObjectOfType<GetSocialButtonHandler>().notificationsText;
		manager.SetNotificationCounts(3, 0);
		manager.CheckForNotifications();

		manager.SetNotificationCounts(activityCount, chatCount);
		manager.CheckForNotifications();

		Assert.Equal(shown, badge.gameObject.activeSelf);
		Assert.Equal(text, badge.text);
	}

	[Theory]
	[InlineData(SslPolicyErrors.None, true)]
	[InlineData(SslPolicyErrors.RemoteCertificateChainErrors, false)]
	public void HttpsAcceptsOnlyCertificatesWithoutErrors(SslPolicyErrors errors, bool accepted)
	{
#pragma warning disable SYSLIB0014
		ServicePointManager.ServerCertificateValidationCallback = null;
		StartToStartMenu(null);

		Assert.Equal(accepted, ServicePointManager.ServerCertificateValidationCallback(null, null, null, errors));
#pragma warning restore SYSLIB0014
	}
}
