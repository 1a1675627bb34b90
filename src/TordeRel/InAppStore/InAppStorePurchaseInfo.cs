namespace TordeRel.InAppStore
{
	// What a store reports about a paid purchase
	public class InAppStorePurchaseInfo
	{
		public readonly string productID;
		public readonly string transactionID;

		public InAppStorePurchaseInfo(string productID, string transactionID)
		{
			this.productID = productID;
			this.transactionID = transactionID;
		}
	}
}
