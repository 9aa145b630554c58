using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アプリ内課金の制御. Lists the store's products and runs a purchase, reporting the result
/// through PurchaseSuccessDelegate / PurchaseFailureDelegate. This build has no store: once
/// initialised it is prepared with no products, and every purchase fails unpaid.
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
	/// 初期化開始: asks the store for its products.
	/// </summary>
	public void StartInitialize()
	{
		RequestProductsDataExternal();
	}

	/// <summary>
	/// 再開 (already prepared).
	/// </summary>
	public void Restart()
	{
	}

	public bool IsPrepared()
	{
		return m_Prepared;
	}

	/// <summary>
	/// 商品情報を取り直す. There is no store, so the list is empty.
	/// </summary>
	public void RequestProductsDataExternal()
	{
		m_Products.Clear();
		m_Prepared = true;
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
		return false;
	}

	/// <summary>
	/// 未処理のトランザクション数.
	/// </summary>
	public int GetTransactionNum()
	{
		return 0;
	}

	/// <summary>
	/// 商品を購入. No store sells it, so the purchase fails and nothing is paid.
	/// </summary>
	public void SelectProduct(string productID)
	{
		Debug.Log("InAppPurchaseControl: no store on this device; " + productID + " is not bought");
		if (PurchaseFailureDelegate != null)
		{
			PurchaseFailureDelegate(null, InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT,
				new InAppPurchaseException(InAppPurchaseException.ERRCODE_IAP_SELECTPRODUCT, "no store"));
		}
	}
}
