using System.Text;
using System.Runtime.InteropServices;
using System.Collections.Specialized;

namespace SyriFen.PIM
{
	/// <summary>
	/// This class contains static methods related to the MSI, which is used to
	/// install applications.  All strings are unicode.
	/// </summary>
	public sealed class MsiTools
	{
		/// <summary>
		/// CharSet.Unicode binds the W entry points, so strings are marshalled as UTF-16.
		/// </summary>
		[DllImport("msi", CharSet=CharSet.Unicode)]
		private static extern int MsiEnumRelatedProducts(string upgradeCode, int reserved, int index, StringBuilder productCode);
		[DllImport("msi", CharSet=CharSet.Unicode)]
		private static extern int MsiGetProductInfo(string productCode, string propertyName, StringBuilder value, ref int length);

		private MsiTools() {}

		/// <summary>
		/// Get information about a product.
		/// </summary>
		/// <param name="productCode">The product identifier</param>
		/// <param name="properyName">The name of the property requested.</param>
		/// <returns>The value of the property requested, empty string if it doesn't
		/// exist.</returns>
		public static string GetProductInfo(string productCode, string properyName)
		{
			// length goes in as the buffer capacity and is written back by MSI. Any nonzero return
			// gives string.Empty, including a missing product, a missing property, or a value too
			// long for the buffer.
			StringBuilder value = new StringBuilder(512);
			int length = value.Capacity;
			if (MsiGetProductInfo(productCode, properyName, value, ref length) == 0)
				return value.ToString();
			return string.Empty;
		}

		/// <summary>
		/// Gets a list of product codes for all versions of the application indicated by the
		/// specified upgrade code(s). 
		/// </summary>
		/// <param name="upgradeCodes">One or more upgrade codes identifying the products.</param>
		/// <returns></returns>
		public static StringCollection GetRelatedProducts(params string[] upgradeCodes)
		{
			StringCollection Products = new StringCollection();
			// Codes that have no related products add nothing. Duplicates across codes are kept.
			foreach (string upgradeCode in upgradeCodes)
			{
				StringBuilder builder = new StringBuilder();
				builder.Capacity = 39;
				// Indexes from 0 until the first nonzero return. The builder is reused, and each
				// successful call overwrites its contents.
				for (int index = 0; MsiEnumRelatedProducts(upgradeCode, 0, index, builder) == 0; index++)
					Products.Add(builder.ToString());
			}
			return Products;
		}

		/// <summary>
		/// Get the version of the product, given its code.
		/// </summary>
		/// <param name="productCode">The code identifying the product.</param>
		/// <returns>The version of the product identified.</returns>
		public static string GetProductVersion(string productCode)
		{
			// Returns string.Empty when the product or property is unavailable.
			return GetProductInfo(productCode, "VersionString");
		}

		/// <summary>
		/// Get the installation directory for the product, given its code.
		/// </summary>
		/// <param name="productCode">The code identifying the product.</param>
		/// <returns>The installation directory of the product.</returns>
		public static string GetTargetDir(string productCode)
		{
			// Returns string.Empty when the product or property is unavailable.
			return GetProductInfo(productCode, "InstallLocation");
		}
	}
}
