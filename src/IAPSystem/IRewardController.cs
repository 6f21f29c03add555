using System.Collections.Generic;
using IAP.IAPSystem.IAPBridge.NetworkBridge;

namespace IAPSystem
{
	public interface IRewardController
	{
		void GetReward(string ordersData);
		IEnumerable<ConsumeData> GetRewardList();
		void GetRewardFromEditor(IapItem item);
	}

	public interface IRewardModel
	{
		Dictionary<int, int> GetRewardDic(string path, BonusLvlData bonusData);
	}
}
