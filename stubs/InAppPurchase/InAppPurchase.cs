// Stand-in for the store billing bridge (InAppPurchase: its product and transaction records, the
// product lookup and the purchase): a billing SDK, so it answers unpaid. The store knows no product,
// so a lookup fails, and a purchase ends in its failure callback. Only a test's own call (SetStore)
// makes it know a product and complete a purchase; no start option, environment variable or setting does.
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

	public delegate void PurchasedDelegate(TransactionInfo tinfo, string transactionID, string receipt);
	public delegate void FailedDelegate(string message);

	private static ProductInfo? s_Product;
	private static string s_TransactionID;
	private static string s_Receipt;

	// For a test only: the store knows this product (null: none); with a transaction id its purchase
	// completes with that id and receipt, else it fails unpaid.
	public static void SetStore(ProductInfo? product, string transactionID, string receipt)
	{
		s_Product = product;
		s_TransactionID = transactionID;
		s_Receipt = receipt;
	}

	public static bool GetProductInfo(string productID, out ProductInfo info)
	{
		bool known = s_Product.HasValue && s_Product.Value.productID == productID;
		info = known ? s_Product.Value : new ProductInfo();
		return known;
	}

	// The store's purchase of the product (payload: the caller's id of it); the answer comes
	// through one of the two callbacks.
	public static void Purchase(string productID, string payload, PurchasedDelegate purchased, FailedDelegate failed)
	{
		ProductInfo info;
		if (s_TransactionID == null || !GetProductInfo(productID, out info))
		{
			failed("not paid: " + productID);
			return;
		}
		purchased(new TransactionInfo { productID = productID }, s_TransactionID, s_Receipt);
	}
}
