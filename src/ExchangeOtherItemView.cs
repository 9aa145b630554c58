/*
 * Fills one row of the other-items tab and handles its detail and exchange buttons.
 * ExchangeOtherView calls Setup for each row it loads. An exchange tap checks purchase limits and
 * badges, opens a confirm dialog and sends the request through ExchangeController.
 * callback_RequestExchange then shows the result; when that dialog closes, it refreshes the
 * counters and both lists and clears the controller's in-flight flag. OtherItem holds the item of
 * a confirm or exchange in progress and blocks a second one on this row until it is cleared.
 */
using System;
using UnityEngine;

/// <summary>
/// 交換所その他表示のアイテムビュー
/// </summary>
public class ExchangeOtherItemView : MonoBehaviour {
	/// <summary>フラグ項目の種類</summary>
	public enum ItemType {
		/// <summary>図面</summary>
		DRAWING = 0,

		/// <summary>建造一覧</summary>
		BUILDING,

		/// <summary>チケット</summary>
		TICKET				= 300,

		/// <summary>MS出撃権券</summary>
		ACTION_MS			= 2700,
	}

	/// <summary>交換ボタンCB用のデリゲート</summary>
	public delegate void ButtonCallbackExchange(SSvExchangeOtherItem otherItem);

	/// <summary>インデックス</summary>
	public int Index { get; private set; }

	/// <summary>表示対象の交換リストのID</summary>
	public int ExchangeId { get; private set; }

	/// <summary>交換所その他アイテムのデータ</summary>
	public SSvExchangeOtherItem OtherItem { get; set; }

	// Viewプレハブ用参照
	public GameObject m_DialogDetailPrefab;
	[SerializeField]
	private UITexture m_Tex_OtherImage;
	[SerializeField]
	private UILabel m_Lbl_OtherName;
	[SerializeField]
	private UILabel m_Lbl_Description;
	[SerializeField]
	private UILabel m_Lbl_ExchangeLimit;
	[SerializeField]
	private UILabel m_Lbl_ExchangeItemKind;
	[SerializeField]
	private UISprite m_Spr_ExchangeItemKind;
	[SerializeField]
	private UILabel m_Lbl_ExchangeItemNum;
	[SerializeField]
	private UILabel m_Lbl_ExchangeTerm;
	[SerializeField]
	private UIEventListener m_Event_OtherDetail;
	[SerializeField]
	private UIEventListener m_Event_Exchange;

	private ExchangeController m_Controller = null;			// 交換所コントローラー
	private string m_ItemKind = string.Empty;
	private bool m_ConfirmClosing = false;
	/// <summary>
	/// Badges needed and badges held, copied from the item when its exchange button is pressed.
	/// </summary>
	private int m_Use, m_Has;

	/// <summary>交換ボタンCB</summary>
	public ButtonCallbackExchange ExchangeButtonCallback { get; set; }
	/// <summary>詳細ボタンCB</summary>
	public Action<SSvExchangeOtherItem> DetailButtonCallback { get; set; }

	/// <summary>画面を初期化</summary>
	public void Setup(SSvExchangeOtherItem item, ExchangeController controller, int index) {
		Index = index;
		m_Controller = controller;
		ExchangeId = item.common.id;

		// 詳細ボタン
		m_Event_OtherDetail.onClick = (GameObject go) => {
			OpenOtherDetailDialog(item);
		};
		
		// 交換ボタン
		m_Event_Exchange.onClick = (GameObject go) => {
			OpenExchangeConfirmDialog(item);
		};

		// 交換対象の画像
		if(null != m_Tex_OtherImage) {
			string path = string.Format("{0}exchange_item_{1}.png", TextureUtil.GetPath(TextureUtil.Path.EXCHANGE), item.common.id);
			TextureLoader.SetFullPath(m_Tex_OtherImage, path);
		}
		
		// アイテム名
		m_Lbl_OtherName.text = item.other.desc;
		// 交換可能数の増減
		if (item.common.limit_get_num == 0) {
			m_Lbl_ExchangeLimit.text = Localization.instance.Get("EXCHANGE_LIMIT_NOTING");
		} else {
			m_Lbl_ExchangeLimit.text = item.common.cur_get_num.ToString() + "/" + item.common.limit_get_num.ToString();
		}

		// 説明
		m_Lbl_Description.text = item.common.msg_info;

		// 交換に必要なバッジ名とアイコンの変更
		if (item.common.need_coin_id == (int)ExchangeController.BadgeType.NORMAL) {
			m_Lbl_ExchangeItemKind.text	 = Localization.instance.Get("EXCHANGE_NEED_ITEM").Replace("[TYPE_01]", Localization.instance.Get("EXCHANGE_BADGE"));
			m_Spr_ExchangeItemKind.spriteName = "ex_icon_b";
		} else {
			m_Lbl_ExchangeItemKind.text	 = Localization.instance.Get("EXCHANGE_NEED_ITEM").Replace("[TYPE_01]", Localization.instance.Get("EXCHANGE_RARE_BADGE"));
			m_Spr_ExchangeItemKind.spriteName = "ex_icon_a";
		}

		// 交換に必要なバッジの数
		m_Lbl_ExchangeItemNum.text = item.common.need_coin_num.ToString();
		
		// 交換レートの適用期間の変更
		m_Lbl_ExchangeTerm.text = item.common.str_limit_dt;
	}

	/// <summary>安全にインスタンスを破棄</summary>
	/// <param name="instance">破棄対象のインスタンス</param>
	public void SafeDestroyInstance( ref GameObject instance ) {
		// Takes the variable by ref so the caller's reference is nulled after Destroy.
		if( instance != null ) {
			Destroy( instance );
			instance = null;
		}
	}

	/// <summary>通常交換画面の交換ボタン</summary>
	/// <param name="item">交換データ</param>
	private void OpenExchangeConfirmDialog(SSvExchangeOtherItem item) {
		// Ignored while any exchange request is pending.
		if (m_Controller.ConnectFlg) {
			return;
		}
		
		// Also ignored while this row already has a confirm or exchange under way.
		if (OtherItem != null) {
			return;
		}
		
		// 必要な個数
		m_Use = item.common.need_coin_num;
		// 所持数
		m_Has = item.common.cur_coin_num;
		
		// バッジの種類名
		if (item.common.need_coin_id == (int)ExchangeController.BadgeType.NORMAL) {
			m_ItemKind = Localization.instance.Get("EXCHANGE_BADGE");
		} else {
			m_ItemKind = Localization.instance.Get("EXCHANGE_RARE_BADGE");
		}

		// 既に交換済みの場合
		if (item.common.limit_get_num != 0 && item.common.cur_get_num >= item.common.limit_get_num) {
			SimpleDialog.Open(Localization.Localize("EXCHANGE_NO_MORE"), "overlay");
			OtherItem = null;

			// バッジが足りている場合
		} else if (m_Has >= m_Use) {
			
			// Badges suffice here, e.g. 30 held against 20 needed. The top line names the badge
			// kind and amount.
			string topMessage =  Localization.instance.Get("EXCHANGE_CONFIRM_MESSAGE_TOP").Replace("[TYPE_01]", m_ItemKind).Replace("[VALUE_01]", m_Use.ToString());
			
			// アイテム名称
			string bottomMessage = Localization.instance.Get("EXCHANGE_CONFIRM_MESSAGE_BOTTOM").Replace("[ITEM_01]", item.other.desc);

			// アイテムの種類（通常、レア）
			ExchangeConfirmDialog.Means itemKind;
			if (item.common.need_coin_id == (int)ExchangeController.BadgeType.NORMAL) {
				itemKind = ExchangeConfirmDialog.Means.Badge;
			} else {
				itemKind = ExchangeConfirmDialog.Means.BadgeRare;
			}

			// 交換確定ダイアログの表示
			ExchangeConfirmDialog exchangeConfirm = ExchangeConfirmDialog.Open("overlay", topMessage, bottomMessage, m_Use, m_Has, itemKind, false);

			// OKボタンを押したとき
			exchangeConfirm.okEvent.onClick += delegate (GameObject go) {	
				// Events are disabled and m_ConfirmClosing is checked so repeated OK taps send
				// only one request.
				exchangeConfirm.DisableEvents(true);
				Action closeAction = delegate() {
					exchangeConfirm.Close();
					m_ConfirmClosing = false;
				};
				if (m_ConfirmClosing == false) {
					m_ConfirmClosing = true;
					// The controller keeps callback_RequestExchange only when the send is
					// accepted. The confirm dialog is closed in either case.
					if (m_Controller.RequestExchange(item.common.id, callback_RequestExchange)) {
						exchangeConfirm.Close();
						m_ConfirmClosing = false;
					}else{
						closeAction();
					}
				}
				// Set again after the dialog is closed, since the onClose handler also clears it.
				// callback_RequestExchange reads it for the badge kind, name and counts.
				OtherItem = item;
			};

			// Cancelボタンを押したとき
			exchangeConfirm.cancelEvent.onClick += delegate (GameObject go) {
				OtherItem = null;
			};

			exchangeConfirm.onClose = delegate () {
				OtherItem = null;
			};
			// Marks this row busy while the confirm dialog is open.
			OtherItem = item;
		} else {
			SimpleDialog.Open(Localization.Localize("EXCHANGE_ERR_MESSAGE").Replace("[TYPE_01]", m_ItemKind), "overlay");
			OtherItem = null;
		}
	}

	/// <summary>交換を実行し結果ダイアログを表示</summary>
	/// <param name="success">成功可否</param>
	private void callback_RequestExchange(bool success) {
		// Runs after ExchangeController has already replaced its data model with the exchange
		// reply.
		if (success) {
			string itemKind;
			// バッジの種類名
			if (OtherItem.common.need_coin_id == (int)ExchangeController.BadgeType.NORMAL) {
				itemKind = Localization.instance.Get("EXCHANGE_BADGE");
			} else {
				itemKind = Localization.instance.Get("EXCHANGE_RARE_BADGE");
			}
			
			string   szUse = Localization.Localize("EXCHANGE_USE_TYPE").Replace("[TYPE_01]", itemKind);
			string szHasRemaining = Localization.Localize("EXCHANGE_POSSESSION_TYPE").Replace("[TYPE_01]", itemKind);
			
			// アイテム名称
			string strTop = Localization.Localize("EXCHANGE_CONGRATULATIONS_MESSAGE").Replace("[ITEM_01]", OtherItem.other.desc);
			// メッセージ　使用、所持
			string strBottom = Localization.Localize("EXCHANGE_DISP_PATTERN").Replace("[TYPE_01]", szUse).Replace("[VALUE_01]", OtherItem.common.need_coin_num.ToString()) + "\n" +
				Localization.Localize("EXCHANGE_DISP_PATTERN").Replace("[TYPE_01]", szHasRemaining).Replace("[VALUE_01]", (OtherItem.common.cur_coin_num - OtherItem.common.need_coin_num).ToString());
			

			ExchangeResultDialog execResult = ExchangeResultDialog.Open("ui_fore", strTop, strBottom);

			// OKボタンを押したとき
			execResult.okEvent.onClick += delegate (GameObject go) {	
				// 交換結果画面OK
				execResult.Close();
			};


			// The refresh waits for this dialog to close, so the lists rebuild from the new model
			// only after the result is shown. ConnectFlg stays set until then.
			execResult.onClosed = () => {
				// 表示を更新
				m_Controller.UpdateResource();
				// 機体リストを更新
				m_Controller.UpdateCardInformation();
				// 交換リストを更新
				m_Controller.UpdateOtherInformation();
				m_Controller.ExchangeView.ChangeTab(ExchangeView.ExchangeTabType.Other);
				// 通信中フラグ解除
				m_Controller.ConnectFlg = false;
			};

			// Remembered so the reloaded list starts at this row.
			m_Controller.OtherItemIndex = Index;
			OtherItem = null;
		} else {
			OtherItem = null;
		}
	}
	
	/// <summary>その他交換画面の詳細ボタン</summary>
	/// <param name="item">交換データ</param>
	private void OpenOtherDetailDialog(SSvExchangeOtherItem item) {
		// Details are blocked while a request is pending, as with the exchange button.
		if (m_Controller.ConnectFlg) {
			return;
		}
		
		// アイテム詳細ダイアログの表示
		ExchangeItemDetailDialog execResult = ExchangeItemDetailDialog.Open("ui_fore", item.other.desc, item.other.info, item.common.id);

		// OKボタンを押したとき
		execResult.okEvent.onClick += delegate (GameObject go) {	
			// 詳細画面OK
			execResult.Close();
		};
	}
}
