namespace IAP.IAPSystem.IAPBridge
{
	/// <summary>
	/// A purchase that the store reports: its order, product and token.
	/// </summary>
	public class IapOrderItem
	{
		public string OrderId;
		public string ProductId;
		public string PurchaseToken;
	}

	/// <summary>
	/// A purchase that the store still holds, not yet consumed.
	/// </summary>
	public class GooglePurchase : IapOrderItem
	{
	}

	/// <summary>
	/// A product of the store's list, with its price.
	/// </summary>
	public class IapProductStoreItem
	{
		public string ProductId;
		public double PriceDoubleText;
		public string PriceCurrencyCode;
	}

	public enum IapManagerState
	{
	}
}
