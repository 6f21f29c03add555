/*
 * Builds slash-separated server paths from an action type and ids. Unknown types are logged and
 * give an empty string, as does Gems, which no case matches.
 */
namespace IAPSystem
{
	using CustomLogger;

	public class IapFactory
		{
			/// <summary>
			/// Coins and Reals share one path: GetPath("Coins", "7") gives "storage/7/price", while
			/// Bigsales with sid 3 and subsSid 1 gives "bigsale/3/items/1/items".
			/// </summary>
			public static string GetPath(string actionType, string sid, string subsSid = "")
			{
				switch (actionType)
				{
					case ActionServerNames.CoinsName:
					case "Reals":
						return GetRealsPath(sid);

					case ActionServerNames.ActionName:
						return GetActionSalePath(sid);

					case ActionServerNames.BigsaleName:
						return GetBigSalePath(sid, subsSid);

					default:
						DebugLogger.Log(null, "Incorrect actionType");
						return string.Empty;
				}
			}

			private static string GetRealsPath(string sid)
			{
				return "storage/" + sid + "/price";
			}

			private static string GetBigSalePath(string sid, string subsSid = "")
			{
				// Only an exactly empty subsSid is rejected; null passes and is concatenated as
				// empty text.
				if (subsSid == string.Empty)
				{
					DebugLogger.Log(null, "Empty subSid for bigsale");
					return string.Empty;
				}
				return "bigsale/" + sid + "/items/" + subsSid + "/items";
			}

			private static string GetActionSalePath(string sid)
			{
				return "actions/" + sid + "/items";
			}

			/// <summary>
			/// Has no Bigsales case, so that type yields an empty string here.
			/// </summary>
			public static string GetSidPath(string actionType, string sid)
			{
				switch (actionType)
				{
					case ActionServerNames.CoinsName:
					case "Reals":
						return GetRealsSidPath(sid);

					case ActionServerNames.ActionName:
						return GetActionSaleSidPath(sid);

					default:
						DebugLogger.Log(null, "Incorrect actionType");
						return string.Empty;
				}
			}

			private static string GetRealsSidPath(string sid)
			{
				return "storage/" + sid;
			}

			private static string GetActionSaleSidPath(string sid)
			{
				return "actions/" + sid;
			}

		}
}
