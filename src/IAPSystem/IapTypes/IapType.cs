/*
 * Wraps a product name and derives store-facing names from it by splitting digits from letters.
 */
using System.Text.RegularExpressions;

namespace IAPSystem.IapTypes
{
	using System.Linq;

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

		private string GetIapName()
		{
			// A default IapType holds a null name, which passes this switch and then throws at
			// Contains.
			switch (_iapName)
			{
				case "Test":
					return "android.test.purchased";

				case "android.test.purchased":
					return "android.test.purchased";
			}

			if (_iapName.Contains("_"))
			{
				return _iapName;
			}
			// For "BigSale10", count is "10" and itemName is "BigSale", giving "10_bigsale";
			// digits are gathered wherever they appear in the name.
			var count = Regex.Replace(_iapName, "[^\\d]", string.Empty);
			var itemName = Regex.Replace(_iapName, "[\\d]", string.Empty);
			var lower = itemName.ToLower();
			var iapName = count + "_" + lower;

			return iapName;
		}

		public string GetIapTypeName()
		{
		
			if (_iapName.Contains("_"))
			{
				return _iapName;
			}
			var iapTypeName = Regex.Replace(_iapName, "[\\d]", string.Empty);

			return iapTypeName;
		}

		public string GetIapTypeNameGooglePlayName()
		{
		
			// Strips lowercase letters only, so "BigSale10" becomes "BS10".
			var iapTypeName = Regex.Replace(_iapName, "[a-z]", string.Empty);
			iapTypeName = FirstCharToUpper(iapTypeName);
			return iapTypeName;
		}


		public static string FirstCharToUpper(string input)
		{
			// First throws on an empty string, as happens when the name had only lowercase
			// letters.
			var first = input.First();

			return first.ToString().ToUpper() + input.Substring(1);
		}
	}
}
