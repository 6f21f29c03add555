using IAP.IAPSystem.IAPBridge;
using IAPSystem.IapTypes;

namespace IAPSystem
{
	public interface IIapItem
	{
		IapItem CreateIapItem();
		IIapBonus GetBonusItem();
	}

	public interface IIapBonus
	{
		bool IsBonusLvlNow();
		string GetSidPath();
	}

	/// <summary>
	/// A pack in the shop: its store type, its sale ids in the game config, and whether its bonus level
	/// is on.
	/// </summary>
	public class IapShopItem : IIapItem, IIapBonus
	{
		public IapType Type;
		public string ActionId;
		public string ActionSubId = string.Empty;
		public bool BonusLvlOn;

		public IapItem CreateIapItem()
		{
			return new IapItem { CurType = Type, ActionId = ActionId, ActionSubId = ActionSubId };
		}

		public IIapBonus GetBonusItem()
		{
			return this;
		}

		public bool IsBonusLvlNow()
		{
			return BonusLvlOn;
		}

		/// <summary>
		/// The pack's entry in the game config, whose "extra" the bonus level adds.
		/// </summary>
		public string GetSidPath()
		{
			return IapFactory.GetSidPath(OrderData.GetTypeOfIap(CreateIapItem()), ActionId);
		}
	}
}
