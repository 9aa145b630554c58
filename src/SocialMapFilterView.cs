/*
 * Fills a scrolling picker with filter choices and reads back the choice centred in it. Init and
 * Initialize each give the scroll panel a row loader that writes a label and a FilterId into each
 * row. GetFilter recentres the list and returns the FilterId of the centred row, or 0 when no row
 * is centred.
 */
using System;
using UnityEngine;

/// <summary>
/// ソーシャルマップ絞り込みビュー.
/// </summary>
public class SocialMapFilterView : MonoBehaviour
{
	/// <summary> タイトルラベル. </summary>
	public UILabel				m_Title				= null;
	/// <summary> スクロールパネル. </summary>
	public NGUIScrollPanel		m_ScrollPanel		= null;
	/// <summary> スクロール一番近く補完. </summary>
	public UICenterOnChild		m_UICenterOfChild	= null;

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init(string title, SocialMapFilterWindow.Filters filter)
	{
		// タイトル.
		m_Title.text = title;

		int filterLength = filter.items.Length;

		// Each row gets its text from items and its id from the values array at the same index.
		Action<int, int, GameObject> LoadItem = delegate(int src, int dest, GameObject go)
		{
			if(dest < filterLength)
			{
				// フィルター内容設定
				go.GetComponentInChildren<UILabel>().text = filter.items[dest];


				// フィルタID取得
				go.GetComponentInChildren<SocialMapFilterListItem>().FilterId = filter.values[dest];
			}
		};

		// 画面外の設定.
		int initFocus = 0;
		// A focus past the end is clamped to the last index, so four items with focus 7 start on
		// index 3. A negative focus is passed through unchanged.
		if(filter.focus > filterLength-1)
		{
			initFocus = filterLength-1;
		}
		else
		{
			initFocus = filter.focus;
		}

		m_ScrollPanel.ReplaceDelegate = LoadItem;

		

		// 開始
		m_ScrollPanel.StartLoad(filterLength, initFocus);
		// Recentring after loading snaps the focused row to the middle.
		m_UICenterOfChild.Recenter();


	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize(string title, SocialMapFilterWindow.Filters[] filters)
	{
		// タイトル.
		m_Title.text = title;

		Action<int, int, GameObject> LoadItem = delegate(int src, int dest, GameObject go)
		{
			// Only the first Filters entry is used. Each row's FilterId is its own index, not a
			// value from the values array.
			string[] tmpItem = filters[0].items;

			string str = null;

			// 配列長さ外使用しない用
			if(dest < tmpItem.Length)
			{
				str = tmpItem[dest];
			}

			if(str != null)
			{
				// フィルター内容設定
				go.GetComponentInChildren<UILabel>().text = str;

				// フィルタID取得
				go.GetComponentInChildren<SocialMapFilterListItem>().FilterId = dest;
			}
		};

		m_ScrollPanel.ReplaceDelegate = LoadItem;

		// 開始
		m_ScrollPanel.StartLoad(filters[0].items.Length, 0);
	}

	/// <summary>
	/// フィルターID取得.
	/// </summary>
	public int _GetFilter()
	{
		int _filter = 0;
		m_UICenterOfChild.Recenter();

		GameObject centerObject = m_UICenterOfChild.centeredObject;

		if(centerObject != null)
		{
			var item = centerObject.GetComponent<SocialMapFilterListItem>();
			_filter = item.FilterId;
		}

		return _filter;
	}

	/// <summary>
	/// フィルターID取得.
	/// </summary>
	public int GetFilter()
	{
		int _filter = 0;
		// Recentring first makes centeredObject match the row nearest the middle, even in the
		// middle of a scroll.
		m_UICenterOfChild.Recenter();

		GameObject centerObject = m_UICenterOfChild.centeredObject;

		if(centerObject != null)
		{
			var item = centerObject.GetComponent<SocialMapFilterListItem>();
			_filter = item.FilterId;
		}

		return _filter;
	}
}
