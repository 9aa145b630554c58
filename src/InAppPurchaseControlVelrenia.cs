/*
 * Defines an exception that carries numeric purchase error codes, and a purchase controller
 * subclass that reacts to purchase results with dialogs and reporting. The subclass attaches its
 * handlers to the base class's success and failure delegates when the singleton wakes, and
 * detaches them on destroy.
 */
using UnityEngine;
using System;

internal class InAppPurchaseException : Exception
{
	public const int ERRCODE_IAP_SELECTPRODUCT = 1;
	public const int ERRCODE_IAP_STARTPURCHASE = 2;
	public const int ERRCODE_IAP_FAILEDMESSAGE = 3;
	public const int ERRCODE_IAP_DEFERREDMESSAGE = 4;

	public int ErrorCode;

	public InAppPurchaseException(int errorCode, string msg) : base(msg)
	{
		ErrorCode = errorCode;
	}
}

public class InAppPurchaseControlVelrenia : InAppPurchaseControl
{
	protected override void OnSingletonAwake()
	{
		base.OnSingletonAwake();
		PurchaseSuccessDelegate += new SuccessDelegate(OnPurchaseSuccess);
		PurchaseFailureDelegate += new ErrorDelegate(OnPurchaseFailure);
	}

	protected override void OnSingletonDestroy()
	{
		base.OnSingletonDestroy();
		PurchaseSuccessDelegate -= new SuccessDelegate(OnPurchaseSuccess);
		PurchaseFailureDelegate -= new ErrorDelegate(OnPurchaseFailure);
	}

	private void OnPurchaseSuccess(InAppPurchase.TransactionInfo? tinfo, SSvResourceInfo resource, int destination)
	{
		// 購入時に取得できたリソースに更新する.
		PlayerContext.resource = resource;

		// The placeholder stays when there is no transaction info or the product lookup fails; in
		// that case pinfo stays default-constructed.
		var message = "???";
		InAppPurchase.ProductInfo pinfo = new InAppPurchase.ProductInfo();
		if (tinfo.HasValue)
		{
			if (InAppPurchase.GetProductInfo(tinfo.Value.productID, out pinfo))
				message = pinfo.name;
		}
		// Destination 1 shows the purchase dialog with the new CP total and destination 2 shows
		// the present-box dialog; any other value shows no dialog.
		switch (destination)
		{
		case 1:
			SimpleDialog.Open( Localization.instance.Get( "SHOP_MESSAGE_CPBUY_COMPLETE" ).Replace("[ITEM_01]", message).Replace("[CP_01]", resource.cp.ToString()), "overlay", null, null, null, null );
			break;
		case 2:
			SimpleDialog.Open( Localization.instance.Get( "SHOP_MESSAGE_CPPRESENTBOX_COMPLETE" ).Replace("[ITEM_01]", message), "overlay", null, null, null, null );
			break;
		}

		// FoxPlusに送る用にSKUと価格（文字列から数字以外の文字を削除したもの）を取得して送る
		System.Text.RegularExpressions.Regex exp = new System.Text.RegularExpressions.Regex("[^-+0-9]");
		// This keeps the text after the last dot, so a.b.cp100 gives cp100. With no dot,
		// LastIndexOf returns -1 and the whole ID is kept.
		string sku = pinfo.productID.Substring(pinfo.productID.LastIndexOf('.') + 1);
		// This removes every character except digits, plus and minus, so a price string such as
		// ¥1,200 becomes 1200.
		string price = exp.Replace(pinfo.price, string.Empty);

		FoxPlugin.addParameter("_sku", sku);
		FoxPlugin.addParameter("_price", price);
		FoxPlugin.sendLtv(1350);
	}

	private void OnPurchaseFailure(InAppPurchase.TransactionInfo? tinfo, int error_code, Exception exception)
	{
		InAppPurchaseException ie = exception as InAppPurchaseException;
		// A failure whose exception is not an InAppPurchaseException, or is null, shows no dialog.
		if (ie != null)
		{
			// 保留メッセージを受け取った場合.
			// エラーダイアログに表示.
			if (ie.ErrorCode == InAppPurchaseException.ERRCODE_IAP_DEFERREDMESSAGE)
			{
				ErrorDialogManager.RequestSimpleL( Localization.instance.Get( "CPBUY_ERROR_CPBUY_DEFERRED" ).Replace("[VALUE_01]", ie.ErrorCode.ToString()), "overlay", null, null, null, null );
			}
			else
			{
				ErrorDialogManager.RequestSimple( Localization.instance.Get( "CPBUY_ERROR_CPBUY" ).Replace("[VALUE_01]", ie.ErrorCode.ToString()), "overlay", null, null, null, null );
			}
		}
	}
}
