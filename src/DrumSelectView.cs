/*
 * A scrolling drum picker. Awake must run before Setup, because Setup uses the panel and the
 * centering container found there. Setup fills the container with one item per data entry, tags
 * each item with its array index, and scrolls the panel to the start row. When centering finishes,
 * onSelected receives the index of the centered item.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIDraggablePanel))]
public class DrumSelectView : MonoBehaviour
{
	/// <summary>
	/// インデックス接続必要な情報
	/// </summary>
	public interface IData
	{
		string Label { get; }
	}

	/// <summary>
	/// 選択された時のコールバック
	/// </summary>
	public Action<int> onSelected;

	public DrumSelectItem itemPrefab;

	private UIDraggablePanel panel;
	private UICenterOnChild container;
	private int defaultValue;

	public int SelectedValue {
		get {
			var item = container != null && container.centeredObject != null ? container.centeredObject.GetComponent<DrumSelectItem>() : null;
			// Until an item is centered, the result falls back to the start value passed to Setup.
			return item != null ? item.Index : this.defaultValue;
		}
	}

	private void Awake()
	{
		this.panel = GetComponent<UIDraggablePanel>();
		this.container = GetComponentInChildren<UICenterOnChild>();
		if(this.container != null) {
			this.container.onFinished = ()=> {
					if(this.onSelected != null) {
					this.onSelected(this.SelectedValue);
					}
				};
		}
	}

	public void Setup(IData[] itemList, int start)
	{
		this.defaultValue = start;

		if(this.container != null) {
			Transform trans = this.container.transform;
			// Each item's Index is its position in itemList, and that index is what SelectedValue
			// reports.
			for(var i = 0; i < itemList.Length; ++i) {
				var item = ObjectUtils.Instantiate<DrumSelectItem>(this.itemPrefab, trans);
				item.Label = itemList[i].Label;
				item.Index = i;
			}

			if(trans.childCount > 0) {
				var sizeY = 0.0f;
				var grid = this.container.GetComponent<UIGrid>();
				if(grid != null) {
					sizeY = grid.cellHeight;
				} else {
					// Without a grid, the first child collider's height serves as the row height;
					// with neither, sizeY stays 0 and the panel does not move.
					BoxCollider collider = this.container.GetComponentInChildren<BoxCollider>();
					if(collider != null) {
						sizeY = collider.size.y;
					}
				}

				// Scrolls by start rows: with 40-high cells and start 3, the panel moves by (0,
				// 120, 0).
				this.panel.MoveRelative(new Vector3(0.0f, sizeY, 0.0f) * start);
			}
		}
	}
}
