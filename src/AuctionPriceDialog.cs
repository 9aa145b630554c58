/*
 * Shows a modal dialog for entering an auction price as digits only. Create instantiates the
 * prefab inside the "auction_price" group and sets the title, the text, the minimum price (the
 * initial price), the upper limit dp and whether that limit applies. Update re-checks the typed
 * price whenever it changes and switches the OK button on or off. OK passes a valid price to
 * OkDelegate and closes, and Cancel just closes. The window's close callback reports through
 * ClosedDelegate whether OK closed it, then clears the group.
 */
using UnityEngine;
using System;

public class AuctionPriceDialog : MonoBehaviour
{
	//****************************************
	// 変数群
	//****************************************
	public WindowBase WindowBase;
	public UILabel titleLabel;
	public UILabel topLabel;
	public UIInput priceInput;
	public UILabel dpLabel;
	public UIEventListener okButtonEvent;
	public UIEventListener cancelButtonEvent;

	//****************************************
	// 変数群
	//****************************************
	NGUIWidgetSwitch okButtonWidgetSwitch;
	int previousPrice;
	int minimumPrice;
	bool checkMaximumPrice;
	/// <summary>
	/// Set by the OK and Cancel handlers just before WindowBase.Close, so the close callback can
	/// tell ClosedDelegate which button ended the dialog.
	/// </summary>
	bool okClose;
	int dp;

	//****************************************
	// プロパティ
	//****************************************
	string Title {
		set {
			titleLabel.text = value;
		}
	}

	string TopText {
		set {
			topLabel.text = value;
		}
	}

	int Price {
		get {
			int result;
			// Empty, non-numeric or out-of-int-range text all read as 0, which fails IsPriceOkay
			// whenever the minimum is above 0.
			return int.TryParse(priceInput.text, out result) ? result : 0;
		}

		set {
			priceInput.text = value.ToString();
		}
	}

	int DP {
		set {
			dpLabel.text = value.ToString();
			dp = value;
		}
	}

	//****************************************
	// プロパティ
	//****************************************
	public System.Action<int> OkDelegate {
		get;
		set;
	}

	public System.Action<bool> ClosedDelegate {
		get;
		set;
	}

	//****************************************
	// 初期処理
	//****************************************
	void Awake()
	{
		//ON_CLOSE
		WindowBase.ClosedDelegate = delegate (WindowBase windowBase) {
			if (ClosedDelegate != null)
			{
				ClosedDelegate(okClose);
			}
			UIManager.ClearGroup("auction_price");
		};

		okButtonEvent.onClick = OnOKClick;
		cancelButtonEvent.onClick = OnCancelClick;

		// Returning '\0' makes the input drop the character, so only ASCII digits are accepted and
		// typing stops at maxChars when that is positive; a minus sign is refused, so a negative
		// price cannot be typed.
		priceInput.validator = delegate (string currentText, char nextChar) {
			if (priceInput.maxChars > 0 && currentText.Length >= priceInput.maxChars)
			{
				nextChar = '\0';
			}
			else if (nextChar < '0' || '9' < nextChar)
			{
				nextChar = '\0';
			}

			return nextChar;
		};

		// previousPrice starts at 0, so the first Update sets the button state only if the price
		// then differs from 0.
		okButtonWidgetSwitch = okButtonEvent.GetComponent<NGUIWidgetSwitch>();
		previousPrice = 0;
	}

	//****************************************
	// 更新処理
	//****************************************
	void Update()
	{
		int currentPrice = Price;

		// Only a changed price is re-checked, so the switch is not set again every frame.
		if (previousPrice != currentPrice)
		{
			okButtonWidgetSwitch.SetActive(IsPriceOkay(currentPrice));
			previousPrice = currentPrice;
		}
	}

	/*
	====================================================================
	概要  オークション価格決定ダイアログ作成
	引数  title            : ダイアログのタイトル
		topText          : 入力欄上段のテキスト
		initialPrice     : 初期価格
		dp               : 最大価格
		checkMaximumPrice : 最大価格をDPを超えない範囲で設定する
		okDelegate       : 確定時の挙動
		closedDelegate   : 閉じたときの挙動
	戻値  価格決定ダイアログインスタンス
	====================================================================
	*/
	public static AuctionPriceDialog Create(string title, string topText, int initialPrice, int dp, bool checkMaximumPrice,
		System.Action<int> okDelegate, System.Action<bool> closedDelegate)
	{
		AuctionPriceDialog auctionPriceDialog = null;
		UIManager.BeginGroup("auction_price");
		GameObject dialogObject = UIManager.InstantiatePanel("Assets/Resources/Prefabs/Auction/auction_price_dialog.prefab", "ui_fore");
		auctionPriceDialog = dialogObject.GetComponent<AuctionPriceDialog>();
		auctionPriceDialog.Title = title;
		auctionPriceDialog.TopText = topText;
		// The starting price also becomes the lowest allowed price, so the player can only keep it
		// or raise it.
		auctionPriceDialog.minimumPrice = initialPrice;
		auctionPriceDialog.Price = initialPrice;
		auctionPriceDialog.DP = dp;
		auctionPriceDialog.checkMaximumPrice = checkMaximumPrice;
		auctionPriceDialog.OkDelegate = okDelegate;
		auctionPriceDialog.ClosedDelegate = closedDelegate;
		UIManager.EndGroup();
		return auctionPriceDialog;
	}

	/*
	====================================================================
	概要  OKボタン押下時挙動
	引数  game object
	戻値  none
	====================================================================
	*/
	void OnOKClick(GameObject gameObject)
	{
		int price = Price;

		// An invalid price does nothing here: no delegate call, and the dialog stays open.
		if (!IsPriceOkay(price))
		{
			return;
		}

		if (OkDelegate != null)
		{
			OkDelegate(price);
		}

		okClose = true;
		WindowBase.Close();
	}

	/*
	====================================================================
	概要  キャンセルボタン押下時挙動
	引数  game object
	戻値  none
	====================================================================
	*/
	void OnCancelClick(GameObject gameObject)
	{
		okClose = false;
		WindowBase.Close();
	}

	/*
	====================================================================
	概要  価格が条件を満たしているか判定
	引数  現在の価格
	戻値  現在の価格で条件を満たしている場合は true
	     満たしていない場合は false を返す
	====================================================================
	*/
	bool IsPriceOkay(int price)
	{
		// With minimumPrice 100 and dp 500, 300 passes, 600 passes only when checkMaximumPrice is
		// false, and 50 never passes.
		return price >= minimumPrice && (price <= dp || !checkMaximumPrice);
	}
}
