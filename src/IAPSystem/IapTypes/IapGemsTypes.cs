/*
 * Declares the gem product types, named from their own fields through IapExtensions.GetPropName;
 * from "Gems50", IapName is "50_gems".
 */
namespace IAPSystem.IapTypes
{
	public static class IapGemsTypes
	{
		public static IapType Gems3 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems3));
		public static IapType Gems5 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems5));
		public static IapType Gems10 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems10));
		public static IapType Gems20 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems20));
		public static IapType Gems50 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems50));
		public static IapType Gems100 = new IapType(IapExtensions.GetPropName<IapType>(() => Gems100));
	}
}
