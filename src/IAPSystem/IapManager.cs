/*
 * Runs the client side of a purchase as a lazily built singleton. BuyIapWithReward saves user
 * data, builds the IapItem with any current bonus level, stores it as the current item and asks
 * the native buyer to buy, once the buyer has reported it is ready. Purchase results arrive
 * through IapEventListener delegates: success hands the order and the current item to
 * IapController, failure consumes the product, and both clear the delegates. When the stock load
 * finishes, the controller resends saved requests once.
 */
using IAPSystem.IapTypes;

namespace IAPSystem
{
	using System.Collections.Generic;
	using CustomLogger;
	using IAP.IAPSystem.IAPBridge;
	using IAP.IAPSystem.IAPManager;
	using UnityEngine;

	public class IapManager
		{
			private static readonly IapManager instance = new IapManager();

			private readonly IapManagerData _data;


			private IIapController _iapController;

			/// <summary>
			/// An explicit static constructor makes the instance field initialize on first use of
			/// the type, not earlier.
			/// </summary>
			static IapManager()
			{

			}

			private IapManager()
			{
				_data = new IapManagerData
				{
					PlayProductList = new List<IapProductStoreItem>()
				};
				AddListener();
				InitControllers();
				IapNativeBuyer.Instance.Init();

				IapEventListener.QueryInventorySucceeded += QueryInventorySucceeded;
				IapNativeBuyer.Instance.ReadyToBuyConsume += ReadyToBuyConsume;
				IapWorldLoader.StockLoadFinish += ReadAllIaps;
			}

			private static void AddListener()
			{
				GameObject gObj = new GameObject();
				gObj.name = "IapEventListener";
				gObj.AddComponent<IapEventListener>();
			}

			private void InitControllers()
			{
				_iapController = new IapController();
			}

			private void ReadAllIaps()
			{
				// Unsubscribing first means the startup resend runs only for the first stock load.
				IapWorldLoader.StockLoadFinish -= ReadAllIaps;
				_iapController.TrySendRequestFromStartGame();
			}

			private void ReadyToBuyConsume()
			{
				DebugLogger.Log(this, "ReadyToBuyConsume");
				_data.ReadyToBuy = true;
			}

			private void QueryInventorySucceeded(List<IapProductStoreItem> iapProductStoreItems, List<GooglePurchase> googlePurchases)
			{
				_data.GooglePurchases = googlePurchases;
				_data.PlayProductList = iapProductStoreItems;
			}

			public static IapManager Instance
			{
				get
				{
					return instance;
				}
			}

			#region Buy

			private void BuyIap(IapType type)
			{
				// Before the ready signal, a click reports an init error, retries initialization
				// and buys nothing; the click is not queued.
				if (!_data.ReadyToBuy)
				{
					DebugLogger.Log(this, "_data is not ReadyToBuy");
					IAP.IAPSystem.IAPBridge.NetworkBridge.NetworkBridge.SendInitError("IAP Click Error");
					IapNativeBuyer.Instance.TryFullyInit();
					return;
				}
				 BuyAndroid(type);
			}

			private void BuyAndroid(IapType type)
			{
				IapNativeBuyer.Instance.Buy(type);

				_data.CurIapItem.CurType = type;

				// Handlers are added for each purchase and removed in PurchaseFinished, so they do
				// not pile up across purchases.
				IapEventListener.PurchaseComplete += PurchaseComplete;
				IapEventListener.PurchaseFailed += PurchaseFailed;
			}
			
			private void BuyEditor(IapType type)
			{
				var item = _data.CurIapItem;
				_iapController.BuyEditor(item);
			}

			private static IapItem TryAddBonusLvl(IapItem iapItem, IIapItem iitem)
			{
				IIapBonus bonusItem = iitem.GetBonusItem();
				// The item is returned unchanged when there is no bonus item or its bonus level is
				// not active now.
				if (bonusItem == null)
				{
					return iapItem;
				}

				if (bonusItem.IsBonusLvlNow())
				{
					iapItem.Bonus = new BonusLvlData
					{
						SidPath = bonusItem.GetSidPath()
					};
				}

				return iapItem;
			}

			private void PurchaseFailed(string error)
			{
				IapNativeBuyer.Consume(_data.CurIapItem.CurType.IapName);
				PurchaseFinished(false);
			}

			private void PurchaseComplete(IapOrderItem iapOrderItem)
			{
				var item = _data.CurIapItem;
				PurchaseFinished(true);
				_iapController.OnBuyComplete( iapOrderItem,item);
			}

			private void PurchaseFinished(bool successfully)
			{
				// Assigning null drops every handler on these delegates, not only this class's.
				IapEventListener.PurchaseComplete = null;
				IapEventListener.PurchaseFailed = null;
			}

			#endregion Buy

			public List<IapProductStoreItem> GetIapProducts()
			{
				return _data.PlayProductList;
			}

			#region Ishop

			public void BuyIapWithReward(IIapItem iitem)
			{
				IapRewardViewBridge.OnAfterClickBuyBtn();
				 
				var iapItem = iitem.CreateIapItem();
				iapItem = TryAddBonusLvl(iapItem, iitem);

				_data.CurIapItem = iapItem;

				BuyIap(iapItem.CurType);
			}

			#endregion Ishop


			/// <summary>
			/// Has no body; calling it through Instance only causes the singleton to be built.
			/// </summary>
			public void Init()
			{ }
		}
}
