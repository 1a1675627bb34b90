namespace TordeRel.InAppStore
{
	// A product of the store's catalogue; purchased is set by the store only when its implementation reports a paid purchase
	public class InAppStoreProduct
	{
		public readonly string productID;

		public bool purchased { get; internal set; }

		public InAppStoreProduct(string productID)
		{
			this.productID = productID;
		}
	}
}
