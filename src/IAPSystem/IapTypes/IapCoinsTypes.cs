/*
 * Declares the coin product types, named from their own fields through IapExtensions.GetPropName.
 */
namespace IAPSystem.IapTypes
{
	public static class IapCoinsTypes
	{
		public static IapType Coins2 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins2));
		public static IapType Coins3 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins3));
		public static IapType Coins5 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins5));
		public static IapType Coins10 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins10));
		/// <summary>
		/// From "Coins20", IapName is "20_coins", the form IapRewardViewBridge.ShowDropReward
		/// parses for its amount.
		/// </summary>
		public static IapType Coins20 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins20));
		public static IapType Coins50 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins50));
		public static IapType Coins100 = new IapType(IapExtensions.GetPropName<IapType>(() => Coins100));
	}
}
