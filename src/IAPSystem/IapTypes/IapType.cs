using System.Text.RegularExpressions;

namespace IAPSystem.IapTypes
{
	using System.Linq;

	/// <summary>
	/// Wraps a product name and derives store and category names from it.
	/// </summary>
	public struct IapType
	{
		readonly string _iapName;

		public IapType(string iapName) : this()
		{
			_iapName = iapName;
		}

		public string IapName
		{
			get
			{
				return GetIapName();
			}
		}

		/// <summary>
		/// "Test" maps to the Android test product. Names with an underscore pass through;
		/// otherwise digits move in front, so "Coins10" gives "10_coins".
		/// </summary>
		private string GetIapName()
		{
			var result = _iapName;

			switch (result)
			{
				case "Test":
					return "android.test.purchased";

				case "android.test.purchased":
					return "android.test.purchased";
			}

			if (result.Contains("_"))
			{
				return result;
			}
			var count = Regex.Replace(result, "[^\\d]", string.Empty);
			var itemName = Regex.Replace(result, "[\\d]", string.Empty);
			var lower = itemName.ToLower();
			var iapName = count + "_" + lower;

			return iapName;
		}

		/// <summary>
		/// Strips digits, so "BigSale10" gives "BigSale".
		/// </summary>
		public string GetIapTypeName()
		{
		
			var result = _iapName;

			if (result.Contains("_"))
			{
				return result;
			}
			var iapTypeName = Regex.Replace(result, "[\\d]", string.Empty);

			return iapTypeName;
		}

		public string GetIapTypeNameGooglePlayName()
		{
		
			var result = _iapName;

			var iapTypeName = Regex.Replace(result, "[a-z]", string.Empty);
			iapTypeName = FirstCharToUpper(iapTypeName);
			return iapTypeName;
		}


		/// <summary>
		/// Throws on an empty string because First needs at least one character.
		/// </summary>
		public static string FirstCharToUpper(string input)
		{
			var first = input.First();

			return first.ToString().ToUpper() + input.Substring(1);
		}
	}
}
