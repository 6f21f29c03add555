using System.Collections.Generic;
using System.Linq;
using IAPSystem;
using Newtonsoft.Json;
using UnityEngine;

namespace IAP.IAPSystem.IAPManager
{
	public interface IIapSaveController
	{
		void AddSaveData(Dictionary<string, string> requestData);
		List<NetworkBuyRequestDic> GetDataList();
		void Remove(int webRequestId);
	}

	/// <summary>
	/// Keeps the buy requests that the server has not answered in PlayerPrefs, so they go out again at the
	/// next start.
	/// </summary>
	public class IapSaveController : IIapSaveController
	{
		private const string PrefsKey = "IapSaveData";
		private readonly List<NetworkBuyRequestDic> _dataList;

		public IapSaveController()
		{
			var saved = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(PlayerPrefs.GetString(PrefsKey, "[]"));
			_dataList = saved.Select(data => new NetworkBuyRequestDic { RequestData = data }).ToList();
		}

		public void AddSaveData(Dictionary<string, string> requestData)
		{
			_dataList.Add(new NetworkBuyRequestDic { RequestData = requestData });
			Save();
		}

		/// <summary>
		/// The live list: the controller sets each item's WebRequestId when it sends it.
		/// </summary>
		public List<NetworkBuyRequestDic> GetDataList()
		{
			return _dataList;
		}

		public void Remove(int webRequestId)
		{
			_dataList.RemoveAll(data => data.WebRequestId == webRequestId);
			Save();
		}

		private void Save()
		{
			PlayerPrefs.SetString(PrefsKey, JsonConvert.SerializeObject(_dataList.Select(data => data.RequestData)));
			PlayerPrefs.Save();
		}
	}
}
