/*
 * Modal dialog that shows an exchange result in two labels: what was received, and the badges used
 * and left. Open creates it in a fresh UI group with a translucent wall behind it, fills the
 * labels and opens it with okEvent as its button. The caller attaches the close action to okEvent.
 */
using UnityEngine;

/// <summary>
/// 交換所　交換結果ダイアログ
/// </summary>
public class ExchangeResultDialog : ModalDialog {
	public UIEventListener okEvent;

	[SerializeField]
	private UILabel m_LblGetMessage;
	[SerializeField]
	private UILabel m_LblUseItem;

	/// <summary>
	/// ダイアログを開く
	/// </summary>
	/// <param name="layer">UIレイヤー名</param>
	/// <param name="strMessage">獲得メッセージ</param>
	/// <param name="strUseItem">使用アイテムのメッセージ</param>
	/// <returns></returns>
	public static ExchangeResultDialog Open(string layer, string strMessage, string strUseItem) {
		ExchangeResultDialog dialog = null;
		
		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);
		
		// 交換結果ダイアログ生成
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Exchange/exchange_result_dialog.prefab", layer).GetComponent<ExchangeResultDialog>();
		
		// 画面全体をブロックする透明な画面生成
		UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center, dialog.transform);
		
		// 中身をセットする
		dialog.Setup(strMessage, strUseItem);
		
		// モーダルダイアログを開く
		dialog.OpenSelf(groupName, dialog.okEvent);
		
		UIManager.EndGroup();
		
		return dialog;
	}

	/// <summary>中身をセットする</summary>
	/// <param name="strMessage">上段ラベルの文言</param>
	/// <param name="strUseItem">下段ラベルの文言</param>
	private void Setup(string strMessage, string strUseItem) {
		m_LblGetMessage.text = strMessage;
		m_LblUseItem.text = strUseItem;
	}
}
