// Stand-in for Steam's in-app purchase service (Steam overlay checkout, DLC ownership). It answers UNPAID:
// every purchase fails and a confirmation code is refused, unless a test's own call to MarkPaidForTest marks the product paid.
using System;
using System.Collections.Generic;
using UnityEngine;
using TordeRel.InAppStore;

public class SteamInAppStoreImplementation : MonoBehaviour, IInAppStoreImplementation
{
	private readonly HashSet<string> _paidProductIDs = new HashSet<string>();
	private bool _isInitialized;

	// Test only: the player has paid for this product
	public void MarkPaidForTest(string productID)
	{
		_paidProductIDs.Add(productID);
	}

	public void Initialize(InAppStore inAppStore)
	{
		_isInitialized = true;
	}

	// Steam's overlay shows the checkout itself
	public InAppStoreSupportedFeatures GetSupportedFeatures()
	{
		InAppStoreSupportedFeatures features = new InAppStoreSupportedFeatures();
		features.displaysConfirmationDialogues = true;
		return features;
	}

	public void Purchase(string productID, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed)
	{
		if (!_isInitialized)
		{
			failed("Steam store not initialised");
		}
		else if (_paidProductIDs.Contains(productID))
		{
			succeeded(new InAppStorePurchaseInfo(productID));
		}
		else
		{
			failed("Steam: payment not completed");
		}
	}

	public void RestoreTransactions(Action<InAppStorePurchaseInfo> restored)
	{
		if (!_isInitialized)
		{
			return;
		}
		foreach (string productID in _paidProductIDs)
		{
			restored(new InAppStorePurchaseInfo(productID));
		}
	}

	public void ConfirmPurchase(string productID, string confirmationCode, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed)
	{
		if (_isInitialized && _paidProductIDs.Contains(productID))
		{
			succeeded(new InAppStorePurchaseInfo(productID));
		}
		else
		{
			failed("Steam: confirmation code refused");
		}
	}
}
