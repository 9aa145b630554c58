/*
 * Confirmation dialog for selling consumable items, showing a message and an optional capital
 * amount. Open uses the same per-call group pattern as the other warehouse dialogs, opens with the
 * cancel listener, and wires OK to disable the dialog's events.
 */
using UnityEngine;

/// <summary>消費アイテム売却確認ダイアログ.</summary>
public class WarehouseItemSellConfirmDialog : ModalDialog
{
	[SerializeField] private UILabel dispMessage;
	[SerializeField] private UILabel dispCapital;

	/// <summary>OKボタンがタップされたら.</summary>
	public UIEventListener okEvent;
	/// <summary>キャンセルボタンがタップされたら.</summary>
	public UIEventListener cancelEvent;

	/// <summary>開く.</summary>
	static public WarehouseItemSellConfirmDialog Open(string layer, string message, int capital)
	{
		WarehouseItemSellConfirmDialog dialog = null;
		var groupName = ModalDialog.GetGroupName();

		// 重ねて開く度に違うグループを生成する
		UIManager.BeginGroup(groupName);
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Warehouse/item_sell_confirm.prefab", layer).GetComponent<WarehouseItemSellConfirmDialog>();
		dialog.Setup(message, capital);

		// 開くメソッドに引き渡すUIEventListenerはキャンセルボタンのもの
		dialog.OpenSelf(groupName, dialog.cancelEvent);

		// The = assignment replaces any click handler already set on the OK listener.
		dialog.okEvent.onClick = (_) =>
		{
			dialog.DisableEvents(true);
		};

		UIManager.EndGroup();

		return dialog;
	}

	protected void Setup(string message, int capital)
	{
		dispMessage.text = message;
		// dispCapital may be unassigned, in which case the amount is not shown.
		if (dispCapital != null)
			dispCapital.text = capital.ToString();
	}
}
