// Stand-in for the store billing bridge (InAppPurchase: its product and transaction records and the
// product lookup): a billing SDK, so it answers unpaid. The store knows no product, so a lookup
// fails. The purchase flow itself is InAppPurchaseControl's (src/), which fails every purchase.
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

	public static bool GetProductInfo(string productID, out ProductInfo info)
	{
		info = new ProductInfo();
		return false;
	}
}
