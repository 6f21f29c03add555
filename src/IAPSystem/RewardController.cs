/*
 * Turns the server's orders response into granted rewards and consume records. GetReward parses
 * each entry under data.result, reads its developer payload as an OrderData, and keeps both the
 * orders and the matching ConsumeData. Each order is then rewarded: a path is built with
 * IapFactory, the model's reward dictionary is added to Stock and shown, the store product is
 * consumed and SalesManagerBridge is notified. GetRewardList returns the consume list of the
 * latest parse, so it must be called after GetReward.
 */
using System.Collections.Generic;
using CustomLogger;
using IAP.IAPSystem.IAPBridge;
using IAP.IAPSystem.IAPBridge.NetworkBridge;
using LitJson;
using IAPSystem;
 

namespace IAPSystem
{
	public class RewardController : IRewardController
	{
		private IRewardModel _rewardModel;
		private string _rewardString;
		private List<ConsumeData> _consumeDataList;
		private List<OrderData> _orderDataList;

		public RewardController()
		{
		}

		private void InitRewardModel()
		{
			if (_rewardModel != null)
			{
				return;
			}
			_rewardModel = new RewardModel();
		}
 
		/// <summary>
		/// A one-argument call binds to GetReward(string ordersData) below, since C# prefers the
		/// overload that needs no default arguments.
		/// </summary>
		public void GetReward(string path, BonusLvlData bonusData = null)
		{
			InitRewardModel();
			var newStockData = _rewardModel.GetRewardDic(path, bonusData);
			Stock.instance.AddAll(newStockData);

			IapRewardViewBridge.AfterRewardComplete(newStockData);
		}

		public void GetRewardFromOrderData(OrderData order)
		{
			var path = IapFactory.GetPath(order.type, order.pos, order.subpos);
			// The bonus path is used only when order.bonus is 1 and GetSidPath knows the type;
			// otherwise no bonus data is passed.
			var bonusPath = (order.bonus == 1) ? IapFactory.GetSidPath(order.type, order.pos) : string.Empty;
			
			DebugLogger.Log(null, "Path:" + path + " subpath:" + bonusPath, LogColor.white, LogPriority.veryLow);
			var bonusLvlData = (bonusPath == string.Empty) ? null : new BonusLvlData(bonusPath);
			
			GetReward(path, bonusLvlData);
			
			IapNativeBuyer.Consume(order.marketId);
			
			SalesManagerBridge.IapBuyComplete(order.pos,order.marketId, order);
		}

		public void GetRewardFromEditor( IapItem item)
		{
			// Builds the path from the item's own ids rather than from a server order, and passes
			// no order on.
			var type = OrderData.GetTypeOfIap(item);
			
			 
			var path = IapFactory.GetPath(type, item.ActionId, item.ActionSubId);
			GetReward(path, item.Bonus);

			SalesManagerBridge.IapBuyComplete(item.ActionId, item.CurType.IapName, null);
		}

		 
		private void GetRewardsFromList(IEnumerable<OrderData> orderList)
		{
			foreach (var order in orderList)
			{
				GetRewardFromOrderData(order);
			}
		}
		
		private List<ConsumeData> GetConsumeDataList(string ordersData)
		{
			
			DebugLogger.Log(null, "GetRewardFromBuy: " + ordersData);
			
			var ordersJson = JsonMapper.ToObject(ordersData);
			var data = ordersJson["data"]["result"];

			var consumeDataList = new List<ConsumeData>();
			_orderDataList = new List<OrderData>();
			
			foreach (var key in data.Keys)
			{
				var orderData = data[key];
				var purchasedInfo = new PurchaseData(orderData);
				var order = JsonMapper.ToObject<OrderData>(purchasedInfo.DeveloperPayload);
				_orderDataList.Add(order);
				
				var consumeData = new ConsumeData(order, purchasedInfo);
				consumeDataList.Add(consumeData);
			}
			return consumeDataList;
		}
		
		public void GetReward(string ordersData)
		{
			_rewardString = ordersData;
			_consumeDataList = GetConsumeDataList(ordersData);
			GetRewardsFromList(_orderDataList);
		}

		public IEnumerable<ConsumeData> GetRewardList()
		{
			return _consumeDataList;
		}
	}
}
