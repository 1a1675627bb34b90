using System;
using UnityEngine;

namespace TordeRel.InAppStore
{
	// In-app purchases: the game's subclass creates the implementation at start-up, every call is handed to it,
	// and a product is marked purchased only when the implementation reports a paid purchase.
	public abstract class InAppStore : SingletonMonoBehaviour<InAppStore>
	{
		public bool disabled;

		// The catalogue: the ids of the products the game sells
		public string[] productIDs = new string[0];

		public static event Action<InAppStoreProduct, InAppStorePurchaseInfo> OnProductPurchase_Success;
		public static event Action<InAppStoreProduct, string> OnProductPurchase_Failure;

		protected IInAppStoreImplementation _implementation;

		private InAppStoreProduct[] _products;

		protected abstract void _CreateImplementation();

		protected override void Awake()
		{
			base.Awake();
			_CreateImplementation();
		}

		// The catalogue's products, made from productIDs on first use
		private InAppStoreProduct[] products
		{
			get
			{
				if (_products == null)
				{
					_products = new InAppStoreProduct[productIDs.Length];
					for (int i = 0; i < productIDs.Length; ++i)
					{
						_products[i] = new InAppStoreProduct(productIDs[i]);
					}
				}
				return _products;
			}
		}

		public virtual bool IsAccessible()
		{
			return !disabled && _implementation != null;
		}

		public InAppStoreSupportedFeatures GetSupportedFeatures()
		{
			if (_implementation == null)
			{
				return new InAppStoreSupportedFeatures();
			}
			return _implementation.GetSupportedFeatures();
		}

		public static void Initialize()
		{
			if (DoesInstanceExist() && Instance._implementation == null)
			{
				Instance._CreateImplementation();
			}
		}

		public static void DeInitialize()
		{
			if (DoesInstanceExist())
			{
				Instance._implementation = null;
			}
		}

		public static InAppStoreProduct[] GetProducts()
		{
			if (!DoesInstanceExist())
			{
				return new InAppStoreProduct[0];
			}
			return (InAppStoreProduct[])Instance.products.Clone();
		}

		// The catalogue's product with this id, or null (also when there is no store)
		internal static InAppStoreProduct FindProduct(string productID)
		{
			return DoesInstanceExist() ? Instance._FindProduct(productID) : null;
		}

		public static void Purchase(string productID)
		{
			_HandOnPurchase(productID, null);
		}

		// Completes a purchase left waiting for its confirmation code
		public static void ConfirmPurchase(string productID, string confirmationCode)
		{
			_HandOnPurchase(productID, confirmationCode);
		}

		public static void RestoreTransactions()
		{
			if (!DoesInstanceExist() || Instance._implementation == null)
			{
				Debug.LogWarning("InAppStore: not initialised, nothing restored");
				return;
			}

			InAppStore store = Instance;
			store._implementation.RestoreTransactions(delegate(InAppStorePurchaseInfo info)
			{
				InAppStoreProduct product = store._FindProduct(info.productID);
				if (product != null)
				{
					product.purchased = true;
					Debug.Log("InAppStore: restored " + info.productID);
				}
			});
		}

		private static void _HandOnPurchase(string productID, string confirmationCode)
		{
			if (!DoesInstanceExist())
			{
				_FirePurchaseFailure(new InAppStoreProduct(productID), "No in-app store");
				return;
			}

			InAppStore store = Instance;
			InAppStoreProduct product = store._FindProduct(productID);
			if (product == null)
			{
				_FirePurchaseFailure(new InAppStoreProduct(productID), "Unknown product " + productID);
				return;
			}
			if (store._implementation == null)
			{
				_FirePurchaseFailure(product, "In-app store not initialised");
				return;
			}

			Action<InAppStorePurchaseInfo> succeeded = delegate(InAppStorePurchaseInfo info)
			{
				product.purchased = true;
				Action<InAppStoreProduct, InAppStorePurchaseInfo> handler = OnProductPurchase_Success;
				if (handler != null)
				{
					handler(product, info);
				}
			};
			Action<string> failed = delegate(string error)
			{
				_FirePurchaseFailure(product, error);
			};

			if (confirmationCode == null)
			{
				store._implementation.Purchase(productID, succeeded, failed);
			}
			else
			{
				store._implementation.ConfirmPurchase(productID, confirmationCode, succeeded, failed);
			}
		}

		private static void _FirePurchaseFailure(InAppStoreProduct product, string error)
		{
			Debug.Log("InAppStore: purchase of " + product.productID + " failed: " + error);
			Action<InAppStoreProduct, string> handler = OnProductPurchase_Failure;
			if (handler != null)
			{
				handler(product, error);
			}
		}

		private InAppStoreProduct _FindProduct(string productID)
		{
			foreach (InAppStoreProduct product in products)
			{
				if (product.productID == productID)
				{
					return product;
				}
			}
			return null;
		}
	}
}
