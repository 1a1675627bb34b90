// Stand-in for the test billing service used by debug builds. It answers UNPAID: every purchase is cancelled and a
// confirmation code is refused, unless a test's own call to MarkPaidForTest marks the product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.InAppStore
{
	public class DebugInAppStoreImplementation : MonoBehaviour, IInAppStoreImplementation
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
			Debug.Log("DebugInAppStore: initialised");
		}

		// The test billing service has no checkout of its own: the game presents its purchase dialog
		public InAppStoreSupportedFeatures GetSupportedFeatures()
		{
			return new InAppStoreSupportedFeatures();
		}

		public void Purchase(string productID, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed)
		{
			if (_isInitialized && _paidProductIDs.Contains(productID))
			{
				succeeded(new InAppStorePurchaseInfo(productID));
			}
			else
			{
				failed("DebugInAppStore: purchase cancelled");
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
				failed("DebugInAppStore: confirmation code refused");
			}
		}
	}
}
