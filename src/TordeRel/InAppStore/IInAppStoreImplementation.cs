using System;

namespace TordeRel.InAppStore
{
	// A billing service that InAppStore hands its calls to; each call answers through its callbacks
	public interface IInAppStoreImplementation
	{
		void Initialize(InAppStore inAppStore);
		InAppStoreSupportedFeatures GetSupportedFeatures();

		// succeeded only for a paid purchase; failed with the reason otherwise (also when cancelled)
		void Purchase(string productID, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed);

		// restored once for every product paid before
		void RestoreTransactions(Action<InAppStorePurchaseInfo> restored);

		// Completes a purchase left waiting for its confirmation code
		void ConfirmPurchase(string productID, string confirmationCode, Action<InAppStorePurchaseInfo> succeeded, Action<string> failed);
	}
}
