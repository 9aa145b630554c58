/*
 * Confirmation dialog for selling a facility, showing a message, a capital amount and an optional
 * copy of the facility's prefab. Open creates a fresh UI group, instantiates the dialog prefab
 * inside it, fills it, and opens it with the cancel button's listener. It wires OK to disable the
 * dialog's events and returns the dialog instance.
 */
using UnityEngine;

/// <summary>施設の売却確認ダイアログ.</summary>
public class WarehouseFacilitySellConfirmDialog : ModalDialog
{
	[SerializeField] private Transform placeHolder;
	[SerializeField] private UILabel dispMessage;
	[SerializeField] private UILabel dispCapital;

	/// <summary>OKボタンがタップされたら.</summary>
	public UIEventListener okEvent;
	/// <summary>キャンセルボタンがタップされたら.</summary>
	public UIEventListener cancelEvent;

	/// <summary>開く.</summary>
	static public WarehouseFacilitySellConfirmDialog Open(string layer, GameObject prefab, string message, int capital)
	{
		WarehouseFacilitySellConfirmDialog dialog = null;
		var groupName = ModalDialog.GetGroupName();

		// 重ねて開く度に違うグループを生成する
		UIManager.BeginGroup(groupName);
		// Instantiated between BeginGroup and EndGroup, so the object belongs to this call's
		// group.
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Warehouse/facility_sell_confirm.prefab", layer).GetComponent<WarehouseFacilitySellConfirmDialog>();
		dialog.Setup(prefab, message, capital);

		// 開くメソッドに引き渡すUIEventListenerはキャンセルボタンのもの
		dialog.OpenSelf(groupName, dialog.cancelEvent);

		// Assigning with = replaces any click handler already set on the OK listener.
		dialog.okEvent.onClick = (_) =>
		{
			dialog.DisableEvents(true);
		};

		UIManager.EndGroup();

		return dialog;
	}

	private void Setup(GameObject prefab, string message, int capital)
	{
		dispMessage.text = message;
		dispCapital.text = capital.ToString();
		// Without a prefab, nothing is placed under placeHolder.
		if (prefab != null)
		{
			SystemFunction.Instantiate(prefab, placeHolder, null);
		}
	}
}
