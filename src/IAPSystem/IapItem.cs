/*
 * Carries the data of one purchase in progress: its product type, path, action ids and optional
 * bonus-level data. It also looks up the matching store product by the type's IapName.
 */
namespace IAPSystem
{
	using System.Linq;
	using IAP.IAPSystem.IAPBridge;
	using IAP.IAPSystem.IAPBridge.NetworkBridge;
	using IapTypes;
	using LitJson;

	public class IapItem
		{
			private IapType _curType;
			private string _path;
			private string _actionId;
			private string _actionSubId;
			private BonusLvlData _bonus;
			/// <summary>
			/// These hold the names type, pos and subpos, the same fields RewardController reads
			/// from an order.
			/// </summary>
			private string iapTypeFieldName = "type";
			private string iapActionIdFieldName = "pos";
			private string iapActionSubIdFieldName = "subpos";
			
			public IapType CurType
			{
				get
				{
					return _curType;
				}

				set
				{
					_curType = value;
				}
			}

			public string Path
			{
				get
				{
					return _path;
				}

				set
				{
					_path = value;
				}
			}

			public string ActionId
			{
				get
				{
					return _actionId;
				}

				set
				{
					_actionId = value;
				}
			}

			public string ActionSubId
			{
				get
				{
					return _actionSubId;
				}

				set
				{
					_actionSubId = value;
				}
			}

			public BonusLvlData Bonus
			{
				get
				{
					return _bonus;
				}

				set
				{
					_bonus = value;
				}
			}
			
			/// <summary>
			/// The store's product for this item's type, null when the store has none.
			/// </summary>
			public IapProductStoreItem GetProductStoreItem()
			{
				// Reading IapManager.Instance builds the manager on first access. The list
				// searched is the one last set by the inventory query and is empty until then.
				return IapManager.Instance.GetIapProducts().FirstOrDefault(product => product.ProductId == CurType.IapName);
			}

			public override string ToString()
			{
				var str = string.Empty;
				str += "CurType: " + CurType;
				str += "\nPath: " + Path;
				str += "\nActionId: " + ActionId;
				str += "\nActionSubId: " + ActionSubId;
				str += "\nBonus: " + Bonus;
				return str;
			}
		}
}
