/*
 * Opens a modal detail dialog for one exchange item, showing its name, its description and an icon
 * loaded by item id. Open builds it inside a fresh UI group and puts a translucent wall behind it
 * to block input under the dialog.
 */
using UnityEngine;

// 交換所・その他項目モーダルダイアログ
public class ExchangeItemDetailDialog : ModalDialog {
	public UIEventListener okEvent;
	
	public UILabel m_Lbl_ItemName;
	public UILabel m_Lbl_Description;
	public UISprite m_Spr_ItemIcon;
	public UITexture m_Tex_ItemIcon;


	// 交換所・その他項目ダイアログを開く
	public static ExchangeItemDetailDialog Open(string layer, string itemName, string description, int id) {
		ExchangeItemDetailDialog dialog = null;

		string groupName = ModalDialog.GetGroupName();
		UIManager.BeginGroup(groupName);

		// 交換所・その他項目ダイアログ生成
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Exchange/exchange_item_detail_dialog.prefab", layer).GetComponent<ExchangeItemDetailDialog>();

		// 画面全体をブロックする透明な画面生成
		UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", layer, UIAnchor.Side.Center, dialog.transform);

		// セット
		dialog.Setup(itemName, description, id);

		// モーダルダイアログを開く
		dialog.OpenSelf(groupName, dialog.okEvent);

		UIManager.EndGroup();

		return dialog;
	}

	// 中身をセットする
	private void Setup(string itemName, string description, int id) {
		m_Lbl_ItemName.text = itemName;
		m_Lbl_Description.text = description;

		// Icon path is the exchange texture folder plus exchange_item_{id}.png, e.g. id 7 gives
		// exchange_item_7.png in that folder.
		string path = string.Format("{0}exchange_item_{1}.png", TextureUtil.GetPath(TextureUtil.Path.EXCHANGE), id);

		TextureLoader.SetFullPath(m_Tex_ItemIcon, path);
	}
}
