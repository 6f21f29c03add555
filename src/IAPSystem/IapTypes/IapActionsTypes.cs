/*
 * Declares the action product types, each built from a lambda naming its own field through
 * IapExtensions.GetPropName. IapType derives store ids from that name, so "Actions5" would give
 * "5_actions".
 */
using IAPSystem;

namespace IAPSystem.IapTypes
{
	public static class IapActionsTypes
	{
		public static IapType Actions1 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions1));
		public static IapType Actions2 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions2));
		public static IapType Actions3 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions3));
		public static IapType Actions5 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions5));
		public static IapType Actions10 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions10));
		public static IapType Actions15 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions15));
		public static IapType Actions20 = new IapType(IapExtensions.GetPropName<IapType>(() => Actions20));
	}
}
