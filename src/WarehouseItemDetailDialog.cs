/*
 * Dialog for one consumable item, showing its icon, name, caption and held count, with a slider
 * for choosing an amount. Open builds it inside a fresh UI group and opens it with the OK button's
 * listener, without adding its own OK handler. Callers read the chosen amount through Value, which
 * is 0 when no slider is assigned.
 */
using UnityEngine;

/// <summary>消費アイテム売却ダイアログ.</summary>
public class WarehouseItemDetailDialog : ModalDialog
{
	[SerializeField] private InputSliderView inputView;
	[SerializeField] private UISprite dispIcon;
	[SerializeField] private UILabel dispName;
	[SerializeField] private UILabel dispCaption;
	[SerializeField] private UILabel dispHasCount;

	/// <summary>OKボタンがタップされたら.</summary>
	public UIEventListener okEvent;

	/// <summary>選択されているアイテム数.</summary>
	public int Value { get { return inputView != null ? inputView.Value : 0; } }

	/// <summary>開く.</summary>
	static public WarehouseItemDetailDialog Open(string layer, int hasCount, string itemName, string caption, int itemId)
	{
		WarehouseItemDetailDialog dialog = null;
		var groupName = ModalDialog.GetGroupName();

		// 重ねて開く度に違うグループを生成する
		UIManager.BeginGroup(groupName);
		// Instantiated inside this call's group, like the other warehouse dialogs.
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Inventory/Warehouse/item_detail.prefab", layer).GetComponent<WarehouseItemDetailDialog>();
		dialog.Setup(hasCount, itemName, caption, itemId);

		// 開くメソッドに引き渡すUIEventListenerはOKボタンのもの
		dialog.OpenSelf(groupName, dialog.okEvent);

		UIManager.EndGroup();

		return dialog;
	}

	private void Setup(int hasCount, string itemName, string caption, int itemId)
	{
		// The slider and held-count label are optional and skipped when unassigned, while name,
		// caption and icon are used without a check.
		if (inputView != null)
			inputView.Setup(1, hasCount, 1, string.Empty);
		if (dispHasCount != null)
			dispHasCount.text = hasCount.ToString();
		dispName.text = itemName;
		dispCaption.text = caption;
		// The sprite name is derived from the item id by CommonDef.ItemId2SprName.
		dispIcon.spriteName = CommonDef.ItemId2SprName(itemId);
	}
}
