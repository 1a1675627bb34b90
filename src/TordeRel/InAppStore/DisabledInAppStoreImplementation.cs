using System;
using UnityEngine;

namespace TordeRel.InAppStore
{
	// No store: every purchase fails and nothing is restored
	public class DisabledInAppStoreImplementation : IInAppStoreImplementation
	{
		private const string disabledError = "In-app purchases are disabled";

		public void Initialize(InAppStore inAppStore)
		{
			Debug.Log("InAppStore: " + disabledError);
		}

		public InAppStoreSupportedFeatures GetSupportedFeatures()
		{
			return new InAppStoreSupportedFeatures();
		}

		public void Purchase(string productID, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed)
		{
			failed(disabledError);
		}

		public void RestoreTransactions(Action<InAppStorePurchaseInfo> restored)
		{
			Debug.Log("InAppStore: nothing to restore, " + disabledError);
		}

		public void ConfirmPurchase(string productID, string confirmationCode, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed)
		{
			failed(disabledError);
		}
	}
}
