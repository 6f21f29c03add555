using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace IAP.IAPSystem.IAPBridge
{
	/// <summary>
	/// Sits on the "IapEventListener" object and takes the billing plugin's messages.
	/// </summary>
	public class IapEventListener : MonoBehaviour
	{
		public class Inventory
		{
			public List<IapProductStoreItem> products;
			public List<GooglePurchase> purchases;
		}

		public static event Action<List<IapProductStoreItem>, List<GooglePurchase>> QueryInventorySucceeded;
		public static Action<IapOrderItem> PurchaseComplete;
		public static Action<string> PurchaseFailed;

		void OnBillingSupported(string message)
		{
			IapNativeBuyer.Instance.OnBillingSupported();
		}

		void OnQueryInventorySucceeded(string json)
		{
			var inventory = JsonMapper.ToObject<Inventory>(json);
			QueryInventorySucceeded?.Invoke(inventory.products, inventory.purchases);
		}

		void OnPurchaseSucceeded(string json)
		{
			PurchaseComplete?.Invoke(JsonMapper.ToObject<IapOrderItem>(json));
		}

		void OnPurchaseFailed(string error)
		{
			PurchaseFailed?.Invoke(error);
		}
	}
}
