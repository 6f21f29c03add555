/*
 * Action type names that IapFactory matches to pick which server path to build.
 */
namespace IAPSystem
{
	public class ActionServerNames
	{
		public const string ActionName = "Promo";
		public const string BigsaleName = "Bigsales";
		public const string CoinsName = "Coins";
		public const string GemsName = "Gems";
	}
}
