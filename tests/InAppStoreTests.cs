using System;
using System.Collections.Generic;
using System.Reflection;
using TordeRel;
using TordeRel.InAppStore;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class InAppStoreTests : IDisposable
{
	Action<InAppStoreProduct, InAppStorePurchaseInfo> recordSuccess;
	Action<InAppStoreProduct, string> recordFailure;

	// The game's purchase path (BridgeConstructorInAppStore.PurchaseWithDialog is internal to the game)
	static void PurchaseWithDialog(string productId)
	{
		typeof(BridgeConstructorInAppStore).GetMethod("PurchaseWithDialog", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(InAppStore.Instance, new object[] { productId });
	}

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

	[Fact]
	public void BuyingDlc1UnpaidFailsAndRestoringRestoresNothing()
	{
		GameScenes.StartToStartMenu(TestFolders.NewDataFolder());
		List<string> events = RecordPurchaseEvents();
		EngineHost.Compose(() => new GameObject("InAppStoreDebugMenu").AddComponent<InAppStoreDebugMenu>());
		Cheat.Instance.allowGui = true;
		Cheat.Instance.showGui = true;

		PurchaseWithDialog("Dlc1");
		EngineHost.Click(GameObject.Find("RestorePurchases"));
		EngineHost.RunFrame();

		Assert.Equal(new[] { "Failure:Dlc1" }, events);
		Assert.False(Dlc1.Instance.IsAcquired());
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains("restored"));
		Assert.Equal(new[] { "Dlc1: NOT PURCHASED", "Dlc2Trains: NOT PURCHASED", "LevelPack: NOT PURCHASED", "TestProduct: NOT PURCHASED" },
			EngineHost.DrawnGuiTexts.FindAll(text => text.Contains("PURCHASED")));
	}

	// Steam shows its own checkout; the debug store has none, so the game presents its purchase dialog.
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

		PurchaseWithDialog("Dlc1");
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
		Assert.Null(Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>());
	}

	// A purchase left waiting for its confirmation code in an earlier session: the start menu asks for the code once.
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
		Assert.NotNull(Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>());

		EngineHost.QueueGuiClick("Confirm");
		EngineHost.RunFrame();

		Assert.Equal(paid, Dlc1.Instance.IsAcquired());
		Assert.Null(Object.FindObjectOfType<BridgeConstructor.InAppPurchaseDialog>());
		Assert.Null(BridgeConstructor.InAppPurchaseDialog.ShouldAskForConfirmationCode());
	}
}
