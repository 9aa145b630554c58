/*
 * A label and integer pair for the drum selector, and a dialog that picks one of them. Open
 * instantiates the dialog prefab in its own UI group and wires it. The confirm callback receives
 * the selected value on OK, and -1 on cancel or close or when there is no selector. Closing
 * disables input, closes the window and clears the group once the window reports closed.
 */
using UnityEngine;
using System;


/// <summary>
/// Item1 is the text shown in the drum, and Item2 the value passed in.
/// </summary>
public class InventoryFilter : Tuple<string, int>, DrumSelectView.IData
{
	public InventoryFilter( string label, int param) : base( label, param)
	{
	}

	public string Label
	{
		get {
			return this.Item1;
		}
	}
}

public class InventoryFilterSelectDialog : MonoBehaviour
{
	public WindowBase	window;
	public DrumSelectView	selectView;
	public UILabel	dispTitle;
	public UIEventListener	okEvent;
	public UIEventListener	cancelEvent;
	public UIEventListener	closeEvent;

	/// <summary>
	/// onOpened is read when the window opens, so it can be set after Open returns.
	/// </summary>
	public System.Action		onOpened;
	public System.Action		onClose;
	System.Action< int>		onConfirm;

	public static readonly string	groupName = "inventory_filter_select";

	public static InventoryFilterSelectDialog Open( string layer, string title, InventoryFilter[] itemList, int start, System.Action< int> onConfirm)
	{
		InventoryFilterSelectDialog dialog = null;

		UIManager.BeginGroup( groupName);
		dialog = UIManager.Instantiate( "Assets/Resources/Prefabs/Inventory/filter_select.prefab", layer).GetComponent< InventoryFilterSelectDialog>();

		dialog.Setup( title, itemList, start, onConfirm);

		UIManager.EndGroup();

		return dialog;
	}

	/// <summary>
	/// Events are disabled before closing so a second click cannot confirm or close twice. The UI
	/// group is cleared later by ClosedDelegate.
	/// </summary>
	public void Close()
	{
		SystemFunction.DisableEvents( window.gameObject);

		window.Close();
		if (onClose != null) {
			onClose();
		}
	}

	void Setup( string title, InventoryFilter[] itemList, int start, System.Action< int> onConfirm)
	{
		this.onConfirm = onConfirm;

		if ( dispTitle != null	&&
		     title != null) {
			dispTitle.text = title;
		}
		if ( selectView != null) {
			selectView.Setup( itemList, start);
		}

		// OpenedDelegate is added to, but ClosedDelegate is assigned, which replaces any earlier
		// close handler on the window.
		window.OpenedDelegate += delegate(WindowBase win ) {
			if ( onOpened != null) {
				onOpened();
			}
		};
		window.ClosedDelegate = delegate(WindowBase win ) {
			UIManager.ClearGroup( groupName);
		};

		if ( okEvent != null) {
			okEvent.onClick = this.OnConfirm;
		}
		if ( cancelEvent != null) {
			cancelEvent.onClick = this.OnClose;
		}
		if ( closeEvent != null) {
			closeEvent.onClick = this.OnClose;
		}
	}
	void OnConfirm( GameObject go)
	{
		if ( onConfirm != null) {
			onConfirm( (selectView != null) ? selectView.SelectedValue : -1);
		}
		Close();
	}
	void OnClose( GameObject go)
	{
		if ( onConfirm != null) {
			onConfirm( -1);
		}
		Close();
	}
}
