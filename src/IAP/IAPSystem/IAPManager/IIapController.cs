using IAP.IAPSystem.IAPBridge;
using IAPSystem;

namespace IAP.IAPSystem.IAPManager
{
	public interface IIapController
	{
		void TrySendRequestFromStartGame();
		void OnBuyComplete(IapOrderItem orderItem, IapItem iapItem);
		void BuyEditor(IapItem item);
	}
}
