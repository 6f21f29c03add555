using System;
using System.Linq.Expressions;

namespace IAPSystem
{
	public static class IapExtensions
	{
		/// <summary>
		/// The name of the member that the expression reads: () => Coins10 gives "Coins10".
		/// </summary>
		public static string GetPropName<T>(Expression<Func<T>> expression)
		{
			return ((MemberExpression)expression.Body).Member.Name;
		}

		/// <summary>
		/// The part of a store name after its count: "10_coins" gives "coins".
		/// </summary>
		public static string GetTypeForStatistics(this string productId)
		{
			return productId.Substring(productId.IndexOf('_') + 1);
		}
	}
}
