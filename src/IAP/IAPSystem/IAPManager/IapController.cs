/*
 * Drives the server side of a completed purchase. OnBuyComplete saves a buy request and sends
 * every saved request to the local server. Each send callback removes its entry and counts up, and
 * once the count reaches the number sent, all orders are fetched. The reward controller turns the
 * orders response into rewards, its consume records are sent back, and the consume callback ends
 * the round. _isBusyNow spans that whole round, and the startup call resends whatever requests are
 * still saved.
 */
using System.Collections.Generic;
using CustomLogger;
using IAP.IAPSystem.IAPBridge;
using IAP.IAPSystem.IAPBridge.NetworkBridge;
using WebRequestPost;
using IAPSystem;

namespace IAP.IAPSystem.IAPManager
{
	public class IapController :IIapController
	{
		private readonly IIapSaveController _saveController;
		private readonly INetworkBridge _networkBridge;
		private readonly IRewardController _rewardController;
		private int _buyCountElements;
		private int _curCountElements;
		/// <summary>
		/// Set by OnBuyComplete and cleared only when the consume step finishes; while it is set,
		/// further completed purchases are ignored and not saved.
		/// </summary>
		private bool _isBusyNow;

		public IapController()
		 {
			_saveController = new IapSaveController();
			_networkBridge = new NetworkBridge();
			_rewardController = new RewardController();
			
			_networkBridge.BuySendComplete += NetworkBridgeOnBuySendComplete;
			_networkBridge.GetAllOrdersComplete += NetworkBridgeOnGetAllOrdersComplete;
			_networkBridge.ConsumeFinish += NetworkBridgeOnConsumeFinish;
		}

		#region Init requests
		public void TrySendRequestFromStartGame()
		{
			 
			SendAllRequestToServer();
		}
		#endregion 

		#region consume

		private void NetworkBridgeOnConsumeFinish()
		{
			_isBusyNow = false;
		}

		#endregion consume

		#region get iaps

		private void NetworkBridgeOnGetAllOrdersComplete(string ordersData)
		{
			 
			DebugLogger.Log(this, "NetworkBridgeOnGetAllOrdersComplete: " +ordersData);

			_rewardController.GetReward(ordersData);

			// Must follow GetReward, which builds the consume list that this returns.
			var consumeDataList = _rewardController.GetRewardList();
			var consumeData = NetworkBridgeHelper.ConsumeOrders(consumeDataList);
			_networkBridge.SendConsumeToLocalServer(consumeData);
		}

		#endregion get iaps

		#region Buy request

		private void NetworkBridgeOnBuySendComplete(WebRequestCallBackResult webRequestCallBackResult)
		{
			DebugLogger.Log(this, "NetworkBridgeOnBuySendComplete");
			_curCountElements++;
			_saveController.Remove(webRequestCallBackResult.Id);

			// With three saved requests, _buyCountElements is 3 and the third callback brings the
			// count to 3, triggering one orders fetch; with no saved requests no callback arrives
			// and no fetch happens.
			if (_curCountElements == _buyCountElements)
			{
				DebugLogger.Log(this, "_curCountElements == _buyCountElements");
				GetAllOrdersFromServer();
			}
		}

		private void GetAllOrdersFromServer()
		{
			DebugLogger.Log(this, "GetAllOrdersFromServer");
			var data = NetworkBridgeHelper.GetAllOrders();
			_networkBridge.GetAllOrders(data);
		}

		private void SendAllRequestToServer()
		{
		 	var dataList = _saveController.GetDataList();
			_buyCountElements = dataList.Count;
		 	foreach (var data in dataList)
		 	{
				data.WebRequestId = _networkBridge.SendBuyToLocalServer(data.RequestData);
		 	}
		}

		public void OnBuyComplete(IapOrderItem orderItem, IapItem iapItem)
		{
			if (_isBusyNow)
			{
				return;
			}
			DebugLogger.Log(this, "OnBuyComplete");
			_isBusyNow = true;
			_curCountElements = 0;
			var saveData = NetworkBridgeHelper.GetLocalServerBuyRequestDic(orderItem, iapItem);
			_saveController.AddSaveData(saveData);
			DebugLogger.Log(this, "AddToSaveDicComplete");
			SendAllRequestToServer();
		}
		#endregion Buy request
		public void BuyEditor(IapItem item)
		{
			_rewardController.GetRewardFromEditor(item);
		}
	}
}
