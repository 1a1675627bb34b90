using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using TordeRel.AdProvider;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AdTests
{
	// One ad network per ad class, every ad cached: shows which class a location asks
	class OneNetworkPerClassAdProvider : AdProvider
	{
		protected override void _CreateImplementations()
		{
			AddImplementation(ImplementationClass.EntryScene, GetComponent<AdProviderImplementation_Chartboost>());
			AddImplementation(ImplementationClass.StartMenu, GetComponent<AdProviderImplementation_Ogury>());
			AddImplementation(ImplementationClass.Gameplay, GetComponent<AdProviderImplementation_AdMob_FREE>());
			AddImplementation(ImplementationClass.GoalReached, GetComponent<AdProviderImplementation_AdMob_FULL>());
			AddImplementation(ImplementationClass.PromoScreen, GetComponent<AdProviderImplementation_Ogury>());
			AddImplementation(ImplementationClass.MoreAppsScreen, GetComponent<AdProviderImplementation_AdMob_FULL>());
		}

		protected override void OnImplementationsInitialized()
		{
			foreach (AdProviderImplementationBase implementation in GetUniqueImplementations())
			{
				implementation.CacheAllFullscreenAds(false);
				implementation.CacheMoreApps();
			}
		}
	}

	// Replaces the entry scene's ad provider by one of type T with the four ad networks, set up by configure
	static GameObject ReplaceAdProvider<T>(Action<T> configure) where T : AdProvider
	{
		Object.DestroyImmediate(GameObject.Find("AdProvider"));
		GameObject ads = null;
		EngineHost.Compose(() =>
		{
			ads = new GameObject("AdProvider");
			ads.AddComponent<AdProviderImplementation_Chartboost>();
			ads.AddComponent<AdProviderImplementation_Ogury>();
			ads.AddComponent<AdProviderImplementation_AdMob_FREE>();
			ads.AddComponent<AdProviderImplementation_AdMob_FULL>();
			configure(ads.AddComponent<T>());
		});
		EngineHost.RunFrame();
		return ads;
	}

	static bool IsBannerRunning()
	{
		return (bool)typeof(AppearingBanner).GetField("_isRunning", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppearingBanner.Instance);
	}

	[Fact]
	public void TheDemosStartMenuShowsAdsAndItsBannerUntilTheWorldMap()
	{
		GameScenes.Start(TestFolders.NewDataFolder());
		BridgeConstructorApplication.Instance.isDemoVersion = true;
		GameScenes.RunUntilScene("StartMenu", 600);
		EngineHost.RunFor(20);

		Assert.Contains("Log: AdProviderImplementation_Chartboost: cached 6 fullscreen ads", EngineHost.Log);
		Assert.Contains("Log: AdProviderImplementation_Chartboost: cached more apps", EngineHost.Log);
		Assert.Equal(new[] { "Fullscreen:MainMenu" }, Object.FindObjectOfType<AdProviderImplementation_Chartboost>().shownAds);
		Assert.True(IsBannerRunning());

		EngineHost.Click(GameObject.Find("PlayButton"));
		GameScenes.RunUntilScene("WorldMap", 10);

		Assert.False(IsBannerRunning());
		Assert.DoesNotContain(EngineHost.Log, line => line.StartsWith("Error: "));
	}

	[Fact]
	public void ABannerWithoutAPauseBetweenItsPopUpsComesOnceAFrame()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());

		Task shown = Task.Run(() => { AppearingBanner.Instance.ShowBanner(0.0f, 0.4f, 0.0f); EngineHost.RunFrame(); });
		Assert.True(shown.Wait(TimeSpan.FromSeconds(10)));
		Assert.True(IsBannerRunning());
	}

	[Theory]
	[InlineData("Ad: Default", typeof(AdProviderImplementation_Chartboost), "Fullscreen:DEFAULT")]
	[InlineData("Ad: LevelStart", typeof(AdProviderImplementation_AdMob_FREE), "Fullscreen:LEVEL_START")]
	[InlineData("Ad: LevelFinished", typeof(AdProviderImplementation_AdMob_FULL), "Fullscreen:LEVEL_FINISHED")]
	[InlineData("Promo: LevelStart", typeof(AdProviderImplementation_Ogury), "Promotion:LEVEL_START")]
	[InlineData("More Games", typeof(AdProviderImplementation_AdMob_FULL), "MoreApps")]
	[InlineData(null, typeof(AdProviderImplementation_Ogury), "Fullscreen:MainMenu")]
	public void EachLocationAsksItsAdClass(string button, Type network, string ad)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		GameObject ads = ReplaceAdProvider<OneNetworkPerClassAdProvider>(provider => provider.gameObject.AddComponent<AdProviderTest>());

		if (button == null)
		{
			AdProvider.ShowFullscreenAd(AdLocation.MainMenu); // the start menu's location has no button on the test GUI
		}
		else
		{
			EngineHost.QueueGuiClick(button);
		}
		EngineHost.RunFrame();

		foreach (AdNetworkStandIn standIn in ads.GetComponents<AdNetworkStandIn>())
		{
			Assert.Equal(standIn.GetType() == network ? new[] { ad } : new string[0], standIn.shownAds);
		}
	}

	// The fullscreen networks are asked in order until one has an ad cached; nothing is cached without cacheAllAtInit.
	[Theory]
	[InlineData(true, "Fullscreen:MainMenu MoreApps", "Fullscreen:MainMenu")]
	[InlineData(false, "", "")]
	public void ACachedAdIsShownOnceByTheFirstNetworkThatHasOne(bool cacheAllAtInit, string chartboostAds, string oguryAds)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		GameObject ads = ReplaceAdProvider<BridgeConstructorAdProvider>(provider =>
		{
			provider.adProvider_Fullscreens2 = BridgeConstructorAdProvider.Provider.Ogury;
			provider.cacheAllAtInit = cacheAllAtInit;
		});

		for (int i = 0; i < 3; ++i)
		{
			AdProvider.ShowFullscreenAd(AdLocation.MainMenu);
			AdProvider.ShowMoreApps();
		}

		Assert.Equal(chartboostAds, string.Join(" ", ads.GetComponent<AdProviderImplementation_Chartboost>().shownAds));
		Assert.Equal(oguryAds, string.Join(" ", ads.GetComponent<AdProviderImplementation_Ogury>().shownAds));
	}
}
