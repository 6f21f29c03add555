/*
 * Forwards completed purchases to SalesManager by product category; types that match no case are
 * ignored.
 */
namespace IAPSystem
{
	using System;
	using CustomLogger;
	using IAP.IAPSystem.IAPBridge;

	public class SalesManagerBridge
		 {
			public static event Action<OrderData> OnIapBuyComplete;
			public static void IapBuyComplete(IapItem item)
			{
				var actionId = item.ActionId.ToLower();
				// GetIapTypeName yields "Actions" or "BigSale" for names such as "Actions5" or
				// "BigSale10".
				switch (item.CurType.GetIapTypeName())
				{
					// action
					case "Actions":
						SalesManager.Instance.BuyAction(actionId);
						break;

					// bigSale
					case "BigSale":
						SalesManager.Instance.BuyBigsale(actionId);
						break;
				}
			}

			public static void IapBuyComplete(string saleId, string productId, OrderData order)
			{
				var type = productId.GetTypeForStatistics();
				DebugLogger.Log(null, "type:" + type);
				
				// Subscribers get the order before the category dispatch, and it is null when the
				// purchase came from the editor path.
				if (OnIapBuyComplete != null)
				{
					OnIapBuyComplete(order);
				}
				
				switch (type)
				{
					// action
					case "actions":
						SalesManager.Instance.BuyAction(saleId);
						break;

					// bigSale
					case "bigsale":
						SalesManager.Instance.BuyBigsale(saleId);
						break;

					// coins
					case "coins":
						SalesManager.Instance.BuyCoins();
						break;

					// gems
					case "gems":
						SalesManager.Instance.BuyGems();
						break;
				}
			}
		}
}
