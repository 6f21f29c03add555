using System;
using System.Collections.Generic;
using UnityEngine;
using WebRequestPost;

namespace IAP.IAPSystem.IAPBridge.NetworkBridge
{
	public interface INetworkBridge
	{
		event Action<WebRequestCallBackResult> BuySendComplete;
		event Action<string> GetAllOrdersComplete;
		event Action ConsumeFinish;
		int SendBuyToLocalServer(Dictionary<string, string> data);
		void GetAllOrders(Dictionary<string, string> data);
		void SendConsumeToLocalServer(Dictionary<string, string> data);
	}

	/// <summary>
	/// Sends the orders requests to the game's server; each answered request raises its event.
	/// </summary>
	public class NetworkBridge : INetworkBridge
	{
		public event Action<WebRequestCallBackResult> BuySendComplete;
		public event Action<string> GetAllOrdersComplete;
		public event Action ConsumeFinish;

		public int SendBuyToLocalServer(Dictionary<string, string> data)
		{
			return WebRequestPost.Send(data, result => BuySendComplete?.Invoke(result));
		}

		public void GetAllOrders(Dictionary<string, string> data)
		{
			WebRequestPost.Send(data, result => GetAllOrdersComplete?.Invoke(result.Text));
		}

		public void SendConsumeToLocalServer(Dictionary<string, string> data)
		{
			WebRequestPost.Send(data, result => ConsumeFinish?.Invoke());
		}

		public static void SendInitError(string error)
		{
			var requestDic = new Dictionary<string, string>()
			{
				{"ctr", "errors"},
				{"act", "initerror"},
				{"uID", SystemInfo.deviceUniqueIdentifier},
				{"data", WebRequestPost.EncodeBaseString(error)}
			};
			WebRequestPost.Send(requestDic, null);
		}
	}
}
