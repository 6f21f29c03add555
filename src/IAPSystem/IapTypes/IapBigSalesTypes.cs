/*
 * Declares the big sale product types, each named through IapExtensions.GetPropName from a lambda
 * that refers to its own field.
 */
namespace IAPSystem.IapTypes
{
	public static class IapBigSalesTypes
	{
		public static IapType BigSale2 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale2));
		public static IapType BigSale5 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale5));
		public static IapType BigSale8 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale8));
		/// <summary>
		/// From the name "BigSale10", IapType gives IapName "10_bigsale" and type name "BigSale",
		/// the case SalesManagerBridge matches.
		/// </summary>
		public static IapType BigSale10 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale10));
		public static IapType BigSale15 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale15));
		public static IapType BigSale20 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale20));
		public static IapType BigSale35 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale35));
		public static IapType BigSale50 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale50));
		public static IapType BigSale70 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale70));
		public static IapType BigSale100 = new IapType(IapExtensions.GetPropName<IapType>(() => BigSale100));
	}
}
