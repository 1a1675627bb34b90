using System;
using System.Collections.Generic;
using TordeRel;
using TordeRel.InAppStore;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class InAppStoreTests : IDisposable
{
	Action<InAppStoreProduct, InAppStorePurchaseInfo> recordSuccess;
	Action<InAppStoreProduct, string> recordFailure;

	List<string> RecordPurchaseEvents()
	{
		List<string> events = new List<string>();
		recordSuccess = (product, info) => events.Add("Success:" + product.productID);
		recordFailure = (product, error) => events.Add("Failure:" + product.productID);
		InAppStore.OnProductPurchase_Success += recordSuccess;
		InAppStore.OnProductPurchase_Failure += recordFailure;
		return events;
	}

	// The purchase events are static: xunit disposes the test class after each test, and the recorder goes with it.
	public void Dispose()
	{
		InAppStore.OnProductPurchase_Success -= recordSuccess;
		InAppStore.OnProductPurchase_Failure -= recordFailure;
	}

	// The start menu's ad buttons open the DLC splash screens: buying with the unpaid store fails and leaves the screen
	// as it is, back returns to the start menu, where restoring restores nothing; the debug menu lists the products.
	[Theory]
	[InlineData("DLC01_Werbebutton", "DLCSplashScreen", "Dlc1")]
	[InlineData("DLC02Trains_Werbebutton", "DLC2TrainsSplashScreen", "Dlc2Trains")]
	public void BuyingADlcUnpaidOnItsSplashScreenFailsAndBackReturnsToTheStartMenu(string adButton, string splashScreen, string product)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		List<string> events = RecordPurchaseEvents();
		Cheat.Instance.allowGui = true;
		Cheat.Instance.showGui = true;

		EngineHost.Click(GameObject.Find(adButton));
		GameScenes.RunUntilScene(splashScreen, 60);
		EngineHost.Click(GameObject.Find("BuyButton"));
		EngineHost.RunFrame();
		Assert.Equal(splashScreen, SceneManager.GetActiveScene().name);
		EngineHost.Click(GameObject.Find("BackButton"));
		GameScenes.RunUntilScene("StartMenu", 60);
		EngineHost.Click(GameObject.Find("RestorePurchases"));
		EngineHost.RunFrame();

		Assert.Equal(new[] { "Failure:" + product }, events);
		Assert.False(Dlc1.Instance.IsAcquired() || Dlc2Trains.Instance.IsAcquired());
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains("restored"));
		Assert.Equal(new[] { "Dlc1: NOT PURCHASED", "Dlc2Trains: NOT PURCHASED", "LevelPack: NOT PURCHASED", "TestProduct: NOT PURCHASED" },
			EngineHost.DrawnGuiTexts.FindAll(text => text.Contains("PURCHASED")));
	}

	// Steam shows its own checkout; the debug store has none, so the game presents its purchase dialog. A purchase
	// gives the splash screen's reward, which saves the profile.
	[Theory]
	[InlineData(false, true, null, "Success:Dlc1")]
	[InlineData(true, false, "Cancel", "Cancelled")]
	[InlineData(true, false, "Buy", "Failure:Dlc1 Failed")]
	[InlineData(true, true, "Buy", "Success:Dlc1 Succeeded")]
	public void APurchaseGoesThroughTheStoresCheckoutOrTheGamesDialog(bool debugStore, bool paid, string button, string outcome)
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		BridgeConstructorInAppStore store = (BridgeConstructorInAppStore)InAppStore.Instance;
		store.useDebugImplementation = debugStore;
		InAppStore.DeInitialize();
		InAppStore.Initialize();
		if (paid)
		{
			store.GetComponent<SteamInAppStoreImplementation>().MarkPaidForTest("Dlc1");
			store.GetComponent<DebugInAppStoreImplementation>().MarkPaidForTest("Dlc1");
		}
		List<string> events = RecordPurchaseEvents();
		EngineHost.Click(GameObject.Find("DLC01_Werbebutton"));
		GameScenes.RunUntilScene("DLCSplashScreen", 60);
		EngineHost.Log.Clear();

		EngineHost.Click(GameObject.Find("BuyButton"));
		BridgeConstructor.InAppPurchaseDialog dialog = Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>();
		Assert.Equal(debugStore, dialog != null);
		if (dialog != null)
		{
			dialog.Succeeded += () => events.Add("Succeeded");
			dialog.Failed += () => events.Add("Failed");
			dialog.Cancelled += () => events.Add("Cancelled");
			EngineHost.QueueGuiClick(button);
		}
		EngineHost.RunFrames(2);

		Assert.Equal(outcome, string.Join(" ", events));
		Assert.Equal(paid, Dlc1.Instance.IsAcquired());
		Assert.Equal(paid, EngineHost.Log.Exists(line => line.Contains("Serializing Profile")));
		Assert.Null(Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>());
	}

	// A purchase left waiting for its confirmation code in an earlier session: the start menu asks for the code once;
	// the player types it.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AConfirmedPendingPurchaseGivesTheDlcReward(bool paid)
	{
		GameScenes.Start(TestFolders.NewDataFolder());
		PlayerPrefs.SetInt("InAppPurchaseDialog.PendingProduct", (int)InAppStoreManager.Product.Dlc1 + 1);
		if (paid)
		{
			Object.FindObjectOfType<SteamInAppStoreImplementation>().MarkPaidForTest("Dlc1");
		}
		GameScenes.RunUntilScene("StartMenu", 600);
		EngineHost.RunFor(1);
		BridgeConstructor.InAppPurchaseDialog dialog = Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>();
		Assert.NotNull(dialog);

		EngineHost.QueueGuiTyping("typed code");
		EngineHost.QueueGuiClick("Confirm");
		EngineHost.RunFrame();

		Assert.Equal("typed code", dialog.confirmationCode);
		Assert.Equal(paid, Dlc1.Instance.IsAcquired());
		Assert.Null(Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>());
		Assert.Null(BridgeConstructor.InAppPurchaseDialog.ShouldAskForConfirmationCode());
	}
}
