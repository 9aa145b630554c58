/*
 * Drives the exchange screen once ExchangeMain hands it a data model and the view. Setup links
 * both tab views back to this controller and fills the header counters. An exchange goes through
 * RequestExchange, which marks a request as in flight and keeps the caller's delegate.
 * callback_Exchange then rebuilds the data model from the server reply, refreshes the counters,
 * and reports the result to that delegate once before dropping it. Row views read DataModel,
 * ConnectFlg and the two list indexes to rebuild their lists and to refuse new actions while a
 * request is pending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExchangeController : SimServerComm {
	/// <summary>交換所画面で扱うアイテムの種類</summary>
	public enum CardType {
		/// <summary>機体</summary>
		MS = 0,
		/// <summary>パイロット</summary>
		PILOT,
		/// <summary>サポーター</summary>
		SUPPORTER,
	}

	/// <summary>数値バッジの種類</summary>
	public enum BadgeType {
		/// <summary>通常版</summary>
		NORMAL = 10000,
		/// <summary>レア版</summary>
		RARE   = 20000,
	}

	/// <summary>コールバックのデリゲート宣言</summary>
	public delegate void CallbackDelegate(bool success);

	/// <summary>
	/// ExchangeMain checks this before leaving the scene on the back button; true keeps the screen
	/// open.
	/// </summary>
	public bool LockBack { get; set; }
	private ExchangeDataModel m_DataModel;				// 交換所データモデル
	private ExchangeView m_ExchangeView;				// 交換所両View
	private ExchangeCardView m_CardView;				// 機体タブView
	private ExchangeOtherView m_OtherView;				// その他タブView
	private CallbackDelegate m_ExchangeDelegate = null;	// 交換コマンドの実行結果を通知するデリゲート
	private int m_CardIndex;							// 機体一覧のインデックス
	private int m_OtherIndex;							// その他一覧のインデックス
	/// <summary>
	/// Set while an exchange request is pending, and item views ignore exchange and detail taps
	/// while it is true. It is cleared by the error handler, or when the success result dialog
	/// closes.
	/// </summary>
	private bool m_ConnectFlg;							// 通信中フラグ

	/// <summary>交換所データモデル</summary>
	public ExchangeDataModel DataModel {
		get { return m_DataModel; }
	}

	/// <summary>交換所画面、両Viewの親オブジェクト</summary>
	public ExchangeView ExchangeView {
		get	{ return m_ExchangeView; }
		set	{ m_ExchangeView = value; }
	}

	/// <summary>機体タブの表示インデックス</summary>
	public int CardItemIndex {
		get { return m_CardIndex; }
		set	{ m_CardIndex = value; }
	}

	/// <summary>その他タブの表示インデックス</summary>
	public int OtherItemIndex {
		get { return m_OtherIndex; }
		set { m_OtherIndex = value; }
	}

	/// <summary>通信中フラグ</summary>
	public bool ConnectFlg {
		get { return m_ConnectFlg; }
		set { m_ConnectFlg = value; }
	}

	/// <summary>機体タブView</summary>
	public ExchangeCardView CardView {
		get { return m_CardView; }
		set { m_CardView = value; }
	}

	/// <summary>その他タブView</summary>
	public ExchangeOtherView OtherView {
		get { return m_OtherView; }
		set { m_OtherView = value; }
	}

	/// <summary>初期化</summary>
	/// <param name="dataModel">交換所データモデル</param>
	/// <param name="view">交換所画面、両Viewの親オブジェクト</param>
	public void Setup(ExchangeDataModel dataModel, ExchangeView view) {
		m_DataModel = dataModel;
		m_ExchangeView = view;
		// Both tab views are taken from the parent view, so view must already hold its CardView
		// and OtherView.
		m_CardView = m_ExchangeView.CardView;
		m_CardView.Controller = this;
		m_OtherView = m_ExchangeView.OtherView;
		m_OtherView.Controller = this;
		m_CardIndex = 0;
		m_OtherIndex = 0;
		m_ConnectFlg = false;
		m_ExchangeView.Setup(this);
		UpdateResource();

	}

	/// <summary>
	/// 機体、オペレータ用一覧表示更新
	/// </summary>
	public void UpdateInformation()
	{
	}

	/// <summary>機体タブの一覧を再構築する</summary>
	public void UpdateCardInformation()
	{
		m_CardView.Reload();
	}

	/// <summary>
	/// その他タブの一覧を再構築する
	/// </summary>
	public void UpdateOtherInformation()
	{
		m_OtherView.Reload();
	}

	/// <summary>
	/// 表示を更新
	/// </summary>
	public void UpdateResource() {
		// Skipped until Setup has supplied both model and view. Counts show as owned/max, e.g. 12
		// owned of 100 machines gives "12/100".
		if(null != m_DataModel && null != m_ExchangeView) {
			m_ExchangeView.HasMS = m_DataModel.HasMSNum + "/" + m_DataModel.MaxMSNum;
			m_ExchangeView.HasPilot = m_DataModel.HasPilotNum + "/" + m_DataModel.MaxPilotNum;
			m_ExchangeView.HasSupport = m_DataModel.HasSupportNum + "/" + m_DataModel.MaxSupportNum;
			m_ExchangeView.HasItem = m_DataModel.ExchangeItemNum.ToString();
			m_ExchangeView.HasRareItem = m_DataModel.ExchangeRareItemNum.ToString();
		}
	}

	/// <summary>
	/// メッセージボードダイアログを表示するコルーチン
	/// </summary>
	/// <returns>コルーチン</returns>
	/// <param name="message">表示内容のメッセージ</param>
	/// <param name="dispTime">表示時間</param>
	private IEnumerator ShowMessageBoard(string message, float dispTime = 3f) {
		// Opens on the overlay layer. After dispTime seconds (3 by default), the dialog is closed
		// if the reference is still set.
		MessageBoardDialog dialog = MessageBoardDialog.Open("overlay", message);
		
		yield return new WaitForSeconds(dispTime);
		
		if(null != dialog) {
			dialog.Close();
		}
	}
	
	/// <summary>
	/// トースト表示コルーチン
	/// </summary>
	/// <returns>The notification.</returns>
	/// <param name="message">Message.</param>
	/// <param name="delayTime">Delay time.</param>
	private IEnumerator ShowNotification(string message, float delayTime = 1f) {
		// トースト表示までの遅延
		yield return new WaitForSeconds(delayTime);

		// トースト表示
		NotificationPanel.Message(message, "overlay");
	}
	
	// コマンド送信系

	/// <summary>交換コマンドを実行</summary>
	/// <param name="item_id">交換対象ID</param>
	/// <param name="delg">コールバックのデリゲート</param>
	/// <returns>送信OKならtrue</returns>
	public bool RequestExchange(int item_id, CallbackDelegate delg) {
		// Raised before sending so item views block further taps. If the send is refused, the
		// delegate is not stored.
		m_ConnectFlg = true;
		
		bool ret = RequestComm(MarketExecRequest.Create(item_id), callback_Exchange, errHandler_Exchange);
		if (ret) {
			m_ExchangeDelegate = delg;
		}
		return ret;
	}

	// コールバック

	/// <summary>交換コマンドのコールバック</summary>
	/// <param name="success">通信成功可否</param>
	/// <param name="response"></param>
	private void callback_Exchange(bool success, ServerWebResponse response) {
		if (success) {
			// 通信成功したのでモデルの状態を更新
			MarketExecResponse exchange_response = response as MarketExecResponse;
			// The exchange reply carries the full updated state, so the model is replaced rather
			// than patched. The delegate called below therefore sees fresh lists.
			m_DataModel = new ExchangeDataModel(exchange_response);
			// テキスト情報の更新
			UpdateResource();


			// 特典BOXに入ったらトースト表示
			if(exchange_response.is_use_present_box == 1) {
				// トースト表示
				StartCoroutine(ShowNotification(Localization.Localize("EXCHANGE_TO_PRESENTBOX"), 1f));
				
			}
		}

		// Called on both success and failure, then cleared so a later reply cannot reuse it.
		if (null != m_ExchangeDelegate) {
			m_ExchangeDelegate(success);	// デリゲートの登録があれば呼び出して通信結果を通知する
		}
		m_ExchangeDelegate = null;			// 登録したデリゲートをクリア
	}

	// NOTE: 各コマンドで処理が異なる場合エラーハンドラも分けること
	private bool errHandler_Exchange(ServerWebResponse response) {
		// Clears the in-flight flag so the screen accepts new taps after a failed request.
		m_ConnectFlg = false;
		return false;
	}

}
