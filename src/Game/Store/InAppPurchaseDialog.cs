using System;
using UnityEngine;
using TordeRel.InAppStore;

namespace BridgeConstructor
{
	// The game's purchase dialog for stores that show none of their own: offers a product (buy / cancel) or asks for
	// the confirmation code of a purchase left waiting for it, buys through the store and closes itself.
	public class InAppPurchaseDialog : MonoBehaviour
	{
		// The product whose purchase has been started but not answered (InAppStoreManager.Product + 1; 0: none)
		private const string pendingProductKey = "InAppPurchaseDialog.PendingProduct";

		private enum Page
		{
			Hidden,
			Offer,
			Waiting,
			ConfirmationCode
		}

		// Written by the confirmation-code screen's input field
		public string confirmationCode = string.Empty;

		public event Action Succeeded;
		public event Action Failed;
		public event Action Cancelled;

		private Page page = Page.Hidden;
		private string productId;

		private string localizedOfferMessage;
		private string localizedWaitingMessage;
		private string localizedConfirmationCodeMessage;
		private string localizedBuyButtonLabel;
		private string localizedConfirmButtonLabel;
		private string localizedCancelButtonLabel;

		// The product of a purchase left waiting for its confirmation code, or null
		public static InAppStoreProduct ShouldAskForConfirmationCode()
		{
			int pending = PlayerPrefs.GetInt(pendingProductKey, 0);
			if (pending == 0)
			{
				return null;
			}

			InAppStoreProduct product = InAppStore.FindProduct(((InAppStoreManager.Product)(pending - 1)).ToString());
			return product != null && !product.purchased ? product : null;
		}

		void Awake()
		{
			localizedOfferMessage = Localizer.Text("LC_InApp_Purchase_Offer");
			localizedWaitingMessage = Localizer.Text("LC_InApp_Purchase_Waiting");
			localizedConfirmationCodeMessage = Localizer.Text("LC_InApp_Enter_Confirmation_Code");
			localizedBuyButtonLabel = Localizer.Text("LC_InApp_Buy");
			localizedConfirmButtonLabel = Localizer.Text("LC_InApp_Confirm");
			localizedCancelButtonLabel = Localizer.Text("LC_InApp_Cancel");
		}

		void OnDestroy()
		{
			InAppStore.OnProductPurchase_Success -= OnPurchaseSucceeded;
			InAppStore.OnProductPurchase_Failure -= OnPurchaseFailed;
		}

		public void Present(string productId)
		{
			this.productId = productId;
			page = Page.Offer;
		}

		public void ShowAskForConfirmationCodeScreen(string productId)
		{
			this.productId = productId;
			confirmationCode = string.Empty;
			page = Page.ConfirmationCode;
		}

		void OnGUI()
		{
			switch (page)
			{
				case Page.Offer:
					GUI.Label(new Rect(30, 30, 400, 60), localizedOfferMessage + "\n" + productId);
					if (GUI.Button(new Rect(30, 100, 190, 60), localizedBuyButtonLabel))
					{
						StartPurchase(null);
					}
					else if (GUI.Button(new Rect(240, 100, 190, 60), localizedCancelButtonLabel))
					{
						Close(Cancelled);
					}
					break;

				case Page.Waiting:
					GUI.Label(new Rect(30, 30, 400, 60), localizedWaitingMessage);
					break;

				case Page.ConfirmationCode:
					GUI.Label(new Rect(30, 30, 400, 60), localizedConfirmationCodeMessage + "\n" + productId);
					confirmationCode = GUI.TextField(new Rect(30, 100, 400, 30), confirmationCode);
					if (GUI.Button(new Rect(30, 140, 190, 60), localizedConfirmButtonLabel))
					{
						StartPurchase(confirmationCode);
					}
					else if (GUI.Button(new Rect(240, 140, 190, 60), localizedCancelButtonLabel))
					{
						Close(Cancelled);
					}
					break;
			}
		}

		// Buys the product through the store, or completes its purchase with a confirmation code
		private void StartPurchase(string code)
		{
			int pending = PendingValue(productId);
			if (pending != 0)
			{
				PlayerPrefs.SetInt(pendingProductKey, pending);
				PlayerPrefs.Save();
			}

			page = Page.Waiting;
			InAppStore.OnProductPurchase_Success += OnPurchaseSucceeded;
			InAppStore.OnProductPurchase_Failure += OnPurchaseFailed;

			if (code == null)
			{
				InAppStore.Purchase(productId);
			}
			else
			{
				InAppStore.ConfirmPurchase(productId, code);
			}
		}

		private static int PendingValue(string productId)
		{
			InAppStoreManager.Product product;
			return Enum.TryParse(productId, out product) ? (int)product + 1 : 0;
		}

		private void OnPurchaseSucceeded(InAppStoreProduct product, InAppStorePurchaseInfo info)
		{
			if (product.productID == productId)
			{
				Close(Succeeded);
			}
		}

		private void OnPurchaseFailed(InAppStoreProduct product, string error)
		{
			if (product.productID == productId)
			{
				Close(Failed);
			}
		}

		private void Close(Action outcome)
		{
			InAppStore.OnProductPurchase_Success -= OnPurchaseSucceeded;
			InAppStore.OnProductPurchase_Failure -= OnPurchaseFailed;
			if (PlayerPrefs.GetInt(pendingProductKey, 0) == PendingValue(productId))
			{
				PlayerPrefs.SetInt(pendingProductKey, 0);
				PlayerPrefs.Save();
			}

			page = Page.Hidden;
			Destroy(gameObject);

			if (outcome != null)
			{
				outcome();
			}
		}
	}
}
