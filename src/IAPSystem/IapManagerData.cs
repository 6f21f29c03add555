/*
 * Mutable state for IapManager: purchase readiness, store product and purchase lists, and the item
 * currently being bought.
 */
using System.Collections.Generic;
using IAP.IAPSystem.IAPBridge;

namespace IAPSystem
{
	public class IapManagerData
	{
		private IapItem _curItem;
		public bool ReadyToBuy = false;
		public IapManagerState State;
		public List<IapProductStoreItem> PlayProductList;
		public List<GooglePurchase> GooglePurchases;

		public IapItem CurIapItem
		{
			get
			{
				return _curItem;
			}
			set
			{
				_curItem = value;
			}
		}
	}
}
