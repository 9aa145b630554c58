// Stand-in for the store billing bridge (InAppPurchase: its product and transaction records and the
// product lookup): a billing SDK, so it answers unpaid. The store knows no product, so a lookup
// fails; only a test's own call (AddProductForTest) sets it otherwise. The purchase flow itself is
// InAppPurchaseControl's (src/), which fails every purchase.
using System.Collections.Generic;

public static class InAppPurchase
{
	public struct ProductInfo
	{
		public string productID;
		public string name;
		public string price;
	}

	public struct TransactionInfo
	{
		public string productID;
	}

	private static readonly Dictionary<string, ProductInfo> s_Products = new Dictionary<string, ProductInfo>();

	public static bool GetProductInfo(string productID, out ProductInfo info)
	{
		if (productID != null && s_Products.TryGetValue(productID, out info))
		{
			return true;
		}
		info = new ProductInfo();
		return false;
	}

	// For tests only: makes the store know a product.
	public static void AddProductForTest(ProductInfo info)
	{
		s_Products[info.productID] = info;
	}
}
