/*
 * Confirms accepting every present-box item, listing each item in a scroll panel alongside a
 * title, message and capital value. The overload with totalDp also shows a total DP line, which
 * Setup hides. Open instantiates the prefab in a group and opens it with cancelEvent as the cancel
 * button. The built-in OK handler only disables the dialog's events, and a caller assigning
 * okEvent.onClick replaces it.
 */
using UnityEngine;
using System;
using System.Linq;

public class PresentboxAllItemAcceptConfirmDialog : ModalDialog
{
	[SerializeField]
	NGUIScrollPanel scrollPanel;
	[SerializeField]
	UILabel dispTitle;
	[SerializeField]
	UILabel dispMessage;
	[SerializeField]
	UILabel dispCapital;
	[SerializeField]
	UILabel dispTotalDp;
	[SerializeField]
	GameObject totalDpRoot;

	public UIEventListener okEvent;
	public UIEventListener cancelEvent;

	int defaultSize;

	/// <summary>
	/// defaultSize is the number of rows the panel and grid report as fitting in view.
	/// </summary>
	void Start()
	{
		defaultSize = SystemFunction.GetDraggablePanelInItems( scrollPanel.ScrollPanel, scrollPanel.Grid);
	}

	/// <summary>
	/// Each tuple supplies Item1, Item4 and Item5 to a row; Item2 and Item3 are not read here.
	/// </summary>
	public static PresentboxAllItemAcceptConfirmDialog Open( string layer, string title, string message, int capital, Tuple<string, int, int, string, int>[] itemList)
	{
		PresentboxAllItemAcceptConfirmDialog dialog = null;
		string gname = GetGroupName();

		UIManager.BeginGroup( gname);
		dialog = UIManager.Instantiate( "Assets/Resources/Prefabs/Inventory/Presentbox/allitem_accept_confirm.prefab", layer).GetComponent< PresentboxAllItemAcceptConfirmDialog>();
		dialog.Setup( title, message, capital, itemList);
		dialog.OpenSelf( gname, dialog.cancelEvent);
		dialog.okEvent.onClick = delegate( GameObject e) {
			dialog.DisableEvents( true);
		};

		UIManager.EndGroup();

		return dialog;
	}
	public static PresentboxAllItemAcceptConfirmDialog Open( string layer, string title, string message, int capital, Tuple<string, int, int, string, int>[] itemList, int totalDp)
	{
		PresentboxAllItemAcceptConfirmDialog dialog = Open( layer, title, message, capital, itemList);
		if ( dialog != null) {
			dialog.Setup2( totalDp);
		}

		return dialog;
	}

	void Setup( string title, string message, int capital, Tuple<string, int, int, string, int>[] itemList)
	{
		dispTitle.text = title;
		dispMessage.text = message;
		if ( dispCapital != null) {
			dispCapital.text = capital.ToString();
		}
		if ( totalDpRoot != null) {
			totalDpRoot.SetActive( false);
		}

		// Slots past the end of itemList are left untouched, so padding rows keep their prefab
		// contents.
		scrollPanel.ReplaceDelegate = delegate( int prev, int next, GameObject obj ) {
			if ( next < itemList.Length) {
				var data = itemList[ next];
				var view = obj.GetComponent< PresentboxReceiptedItemView>();

				view.SetUp( data.Item1, data.Item4, data.Item5);
			}
		};
		// Loads at least defaultSize slots to fill the view: 3 items with defaultSize 5 load 5
		// slots, and 8 items load 8.
		scrollPanel.StartLoad( Mathf.Max( itemList.Length, defaultSize));
	}
	void Setup2( int totalDp)
	{
		if ( dispTotalDp != null) {
			dispTotalDp.text = totalDp.ToString();
		}
		if ( totalDpRoot != null) {
			totalDpRoot.SetActive( true);
		}
	}
}
