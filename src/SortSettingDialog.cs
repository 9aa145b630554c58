/*
 * Opens a modal sort-settings dialog that lists sort-key names and, optionally, sort-direction
 * names as rows. Open creates the prefab inside a new UIManager group and has Setup fill both
 * containers. Setup also scrolls each container to the current choice given by sort (key index,
 * direction index). Open then calls OpenSelf with cancelEvent as the cancel handler.
 */
using UnityEngine;
using System;


/// <summary>
/// ソート設定ダイアログ
/// </summary>
public class SortSettingDialog : ModalDialog {
	

	public UIEventListener okEvent;
	public UIEventListener cancelEvent;

	public UICenterOnChild itemContainer;
	public UICenterOnChild orderContainer;			// 昇降
	public SortSettingItem itemPrefab;

	public UILabel titleLabel;
	
	public UILabel headInfoLabel;

	public string TitleTranslationKey {
		set{
			// Setter only. It does nothing without titleLabel and expects a UILocalize component
			// on it.
			if( titleLabel == null ) return;
			UILocalize loc = titleLabel.GetComponent<UILocalize>();
			loc.key = value;
		}
	}

	public static SortSettingDialog Open( string layer, string[] itemList, string[] orderList, Tuple<int, int> sort, bool isPrimary = false, string headerLabel = null ){
		SortSettingDialog dlg = null;
		
		string uniqGroup = ModalDialog.GetGroupName();		// グループを作る.
		UIManager.BeginGroup( uniqGroup );
		dlg = UIManager.Instantiate("Assets/Resources/Prefabs/CardBrowser/sort_setting_dialog.prefab", layer ).GetComponent<SortSettingDialog>();
		dlg.Setup( itemList, orderList, sort, isPrimary, headerLabel );

		dlg.OpenSelf( uniqGroup, dlg.cancelEvent );
		UIManager.EndGroup();

		return dlg;
	}

	private void Setup( string[] itemList, string[] orderList, Tuple<int, int> sort, bool isPrimary, string headerLabel = null ){


		int cNumItem = 0;
		int cNumOrder = 0;
		if( headerLabel != null ) headInfoLabel.text = headerLabel;


		for( int i = 0; i < itemList.Length; i++ ){
			// With isPrimary, entry 0 gets no row, but later rows keep their original index i, so
			// a chosen row still maps back to its itemList position.
			if( isPrimary && i == 0 )continue;
			// childCount is read before the selected row is created, which gives that row's
			// position. For example, isPrimary with sort.Item1 = 3 yields 2 (rows 1 and 2). If the
			// selected entry gets no row, the value stays 0.
			if( i == sort.Item1 )cNumItem = itemContainer.transform.childCount;
			SortSettingItem item = ObjectUtils.Instantiate<SortSettingItem>(itemPrefab, itemContainer.transform, "_item_" + i);
			if( item != null){
				item.label.text = itemList[i];
				item.index = i;
			}
			
		}

		if( itemContainer.transform.childCount > 0){
			BoxCollider cb = itemContainer.GetComponentInChildren<BoxCollider>();
			if( cb != null ){
				UIDraggablePanel draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(itemContainer.gameObject);
				// Shifts the panel by collider height times that row position. For example,
				// position 2 with a collider height of 80 moves it by 160.
				if( draggablePanel != null )draggablePanel.MoveRelative( new Vector3(0, cb.size.y, 0 ) * cNumItem );
			}
		}

		// 降順昇順設定がなければ、アイテムのみに（コンテナのボタン大きさを入れ替え）
		if( orderList == null ){
			Transform ct = itemContainer.transform.parent.parent;
			Transform co = orderContainer.transform.parent.parent;
			// Without directions, the key column moves to the midpoint between both columns and
			// the direction column is hidden.
			ct.position = (ct.position + co.position) * 0.5f;
			co.gameObject.SetActive(false);
		} else {
		
			for( int i = 0; i < orderList.Length; i++ ){
				// Captures the selected direction's row position in the same way, using
				// sort.Item2.
				if( i == sort.Item2  )cNumOrder = orderContainer.transform.childCount;
				SortSettingItem order = ObjectUtils.Instantiate<SortSettingItem>(itemPrefab, orderContainer.transform, "_order_" + i);
				if( order != null){
					order.label.text = orderList[i];
					order.index = i;
				}
					
			}
	
			if( orderContainer.transform.childCount > 0){
				BoxCollider cb = itemContainer.GetComponentInChildren<BoxCollider>();
				if( cb != null ){
					UIDraggablePanel draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(orderContainer.gameObject);
					if( draggablePanel != null )draggablePanel.MoveRelative( new Vector3(0, cb.size.y, 0 ) * cNumOrder );
				}
			}
		}
	}
}
