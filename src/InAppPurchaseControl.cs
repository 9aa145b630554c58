using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アプリ内課金の制御. Lists the products of the server (CpProductList) that the store (the
/// InAppPurchase bridge) knows, and runs a purchase: the store's product, the server's start of the
/// purchase (StartPurchaseGoogle/Apple, with the parental confirmation when it asks for one), the
/// store's purchase, then its receipt to the server (CpBuyGoogle/Apple), which adds the CP. The
/// result goes to PurchaseSuccessDelegate / PurchaseFailureDelegate. A bought transaction whose
/// receipt the server has not taken stays for Restart.
/// </summary>
public class InAppPurchaseControl : SingletonBase<InAppPurchaseControl>
{
	/// <summary>
	/// 商品情報.
	/// </summary>
	public class ProductInfo
	{
		public string productID;
		public string name;
		public string price;	// as the store shows it, with the currency
		public int addCp;		// 付与されるCP
	}

	/// <summary>
	/// 購入成功 (transaction, the resources after the purchase, destination of the message).
	/// </summary>
	public delegate void SuccessDelegate(InAppPurchase.TransactionInfo? tinfo, SSvResourceInfo resource, int destination);

	/// <summary>
	/// 購入失敗.
	/// </summary>
	public delegate void ErrorDelegate(InAppPurchase.TransactionInfo? tinfo, int error_code, Exception exception);

	/// <summary>
	/// 購入の続行/中止 (for the purchase of that unique id).
	/// </summary>
	public delegate void ConfirmAcceptDelegate(string uniq_id);
	public delegate void ConfirmDenyDelegate(string uniq_id);

	/// <summary>
	/// 購入前の確認 (the parental confirmation), answered through one of the two delegates.
	/// </summary>
	public delegate void ConfirmDelegate(InAppPurchase.ProductInfo pinfo, string uniq_id, ConfirmAcceptDelegate acceptDlgt, ConfirmDenyDelegate denyDlgt);

	public SuccessDelegate PurchaseSuccessDelegate;
	public ErrorDelegate PurchaseFailureDelegate;
	public ConfirmDelegate ConfirmPurchaseDelegate;

	/// <summary>
	/// 初期化済みか.
	/// </summary>
	private bool m_Prepared;

	/// <summary>
	/// ストアの商品.
	/// </summary>
	private List<ProductInfo> m_Products = new List<ProductInfo>();

	/// <summary>
	/// 購入処理中か.
	/// </summary>
	private bool m_Waiting;

	/// <summary>
	/// 未処理のトランザクション (bought at the store, receipt not yet taken by the server).
	/// </summary>
	private class Transaction
	{
		public InAppPurchase.TransactionInfo info;
		public string transactionID;
		public string receipt;
	}
	private List<Transaction> m_Transactions = new List<Transaction>();

	private ConnectBase m_Connector = new ConnectBase();

	private static bool IsApple { get { return Application.platform == RuntimePlatform.IPhonePlayer; } }

	/// <summary>
	/// 初期化開始: asks the store for its products.
	/// </summary>
	public void StartInitialize()
	{
		RequestProductsDataExternal();
	}

	/// <summary>
	/// 再開 (already prepared): the receipts the server has not taken are sent again.
	/// </summary>
	public void Restart()
	{
		for (int i = 0; i < m_Transactions.Count; ++i)
		{
			SendReceipt(m_Transactions[i]);
		}
	}

	public bool IsPrepared()
	{
		return m_Prepared;
	}

	/// <summary>
	/// 商品情報を取り直す: the server's products that the store sells, with the store's name and
	/// price. A list that does not come shows no error (the shop shows no lineup).
	/// </summary>
	public void RequestProductsDataExternal()
	{
		LoginUtil.LoginInfo login = new LoginUtil.LoginInfo(string.Empty, SaveContext.UUID, SaveContext.language);
		m_Connector.Request(CpProductListRequest.Create(login.language, login.platform_id, login.store_id), (success, response) => {
			m_Products.Clear();
			CpProductListResponse res = response as CpProductListResponse;
			if (success && res.product_list != null)
			{
				foreach (SSvProductID product in res.product_list)
				{
					InAppPurchase.ProductInfo pinfo;
					if (InAppPurchase.GetProductInfo(product.product_id, out pinfo))
					{
						m_Products.Add(new ProductInfo { productID = product.product_id, name = pinfo.name, price = pinfo.price, addCp = product.add_cp });
					}
				}
			}
			m_Prepared = true;
		}, false, (response) => true);
	}

	/// <summary>
	/// 商品情報をリストに取得.
	/// </summary>
	public void GetProductInfo(ref List<ProductInfo> list)
	{
		list.Clear();
		list.AddRange(m_Products);
	}

	/// <summary>
	/// 購入処理中か.
	/// </summary>
	public bool IsWaitingForPurchase()
	{
		return m_Waiting;
	}

	/// <summary>
	/// 未処理のトランザクション数.
	/// </summary>
	public int GetTransactionNum()
	{
		return m_Transactions.Count;
	}

	/// <summary>
	/// 商品を購入: only a product the store sells; the server starts the purchase and may ask for
	/// the parental confirmation first. One purchase at a time: while one waits, another is not
	/// started (the buy screen leaves its buttons live, and sets each row up twice, so one tap asks
	/// twice).
	/// </summary>
	public void SelectProduct(string productID)
	{
		if (m_Waiting)
		{
			return;
		}
		InAppPurchase.ProductInfo pinfo;
		if (!InAppPurchase.GetProductInfo(productID, out pinfo))
		{
			Failure(null, InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT, "product not sold: " + productID);
			return;
		}
		m_Waiting = true;
		LoginUtil.LoginInfo login = new LoginUtil.LoginInfo(string.Empty, SaveContext.UUID, SaveContext.language);
		ServerWebRequestFunctions req = IsApple
			? (ServerWebRequestFunctions)StartPurchaseAppleRequest.Create(login.language, login.platform_id, login.store_id, productID)
			: StartPurchaseGoogleRequest.Create(login.language, login.platform_id, login.store_id, productID);
		m_Connector.Request(req, (success, response) => {
			if (!success)
			{
				Failure(null, InAppPurchaseException.ERRCODE_IAP_STARTPURCHASE, "purchase not started: " + productID);
				return;
			}
			StartPurchaseGoogleResponse google = response as StartPurchaseGoogleResponse;
			StartPurchaseAppleResponse apple = response as StartPurchaseAppleResponse;
			bool confirm = ((google != null) ? google.need_parental_confirm : apple.need_parental_confirm) != 0;
			string uniq_id = (google != null) ? google.uniq_id : apple.uniq_id;
			if (confirm && ConfirmPurchaseDelegate != null)
			{
				ConfirmPurchaseDelegate(pinfo, uniq_id, (id) => AcceptPurchase(productID, id), DenyPurchase);
			}
			else
			{
				AcceptPurchase(productID, uniq_id);
			}
		}, true);
	}

	/// <summary>
	/// 購入の続行: the purchase is the store's from here; the store reports it through
	/// PurchaseCompleted, or its failure.
	/// </summary>
	private void AcceptPurchase(string productID, string uniq_id)
	{
		InAppPurchase.Purchase(productID, uniq_id, PurchaseCompleted, (message) => Failure(null, InAppPurchaseException.ERRCODE_IAP_FAILEDMESSAGE, message));
	}

	/// <summary>
	/// 購入の中止.
	/// </summary>
	private void DenyPurchase(string uniq_id)
	{
		m_Waiting = false;
	}

	/// <summary>
	/// ストアでの購入完了 (reported by the store with its transaction and receipt): the receipt goes
	/// to the server.
	/// </summary>
	public void PurchaseCompleted(InAppPurchase.TransactionInfo tinfo, string transactionID, string receipt)
	{
		Transaction t = new Transaction { info = tinfo, transactionID = transactionID, receipt = receipt };
		m_Transactions.Add(t);
		SendReceipt(t);
	}

	/// <summary>
	/// レシート送信: the server adds the CP (or a present) and the transaction is done.
	/// </summary>
	private void SendReceipt(Transaction t)
	{
		LoginUtil.LoginInfo login = new LoginUtil.LoginInfo(string.Empty, SaveContext.UUID, SaveContext.language);
		ServerWebRequestFunctions req = IsApple
			? (ServerWebRequestFunctions)CpBuyAppleRequest.Create(login.language, login.platform_id, login.store_id, t.transactionID, t.receipt, 0, BundleInfo.GetBundleIdentifier())
			: CpBuyGoogleRequest.Create(login.language, login.platform_id, login.store_id, t.transactionID, t.receipt, 0, BundleInfo.GetBundleIdentifier());
		m_Connector.Request(req, (success, response) => {
			if (!success)
			{
				Failure(t.info, InAppPurchaseException.ERRCODE_IAP_FAILEDMESSAGE, "receipt not taken: " + t.transactionID);
				return;
			}
			m_Transactions.Remove(t);
			m_Waiting = false;
			CpBuyGoogleResponse google = response as CpBuyGoogleResponse;
			CpBuyAppleResponse apple = response as CpBuyAppleResponse;
			if (PurchaseSuccessDelegate != null)
			{
				PurchaseSuccessDelegate(t.info, (google != null) ? google.resource : apple.resource, (google != null) ? google.cp_destination : apple.cp_destination);
			}
		}, true);
	}

	/// <summary>
	/// 購入失敗: nothing is paid.
	/// </summary>
	private void Failure(InAppPurchase.TransactionInfo? tinfo, int code, string message)
	{
		m_Waiting = false;
		if (PurchaseFailureDelegate != null)
		{
			PurchaseFailureDelegate(tinfo, code, new InAppPurchaseException(code, message));
		}
	}
}
