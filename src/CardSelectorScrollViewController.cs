using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// スクロールビューコントローラー.
/// </summary>
public class CardSelectorScrollViewController : ScrollView.IController
{
	/// <summary>
	/// パラメータセット.
	/// </summary>
	private List<CardSelectorCard.CardParam> m_ParamList;
	/// <summary>
	/// 生成済みのUIのハンドル.
	/// </summary>
	private CardSelectorScrollView m_View;
	/// <summary>
	/// 何ページあるか.
	/// </summary>
	private int m_MaxPage = 1;

	/// <summary>
	/// 何ページあるか.
	/// </summary>
	public int MaxPage { get { return this.m_MaxPage; } }

	/// <summary>
	/// セットアップする.
	/// </summary>
	/// <param name="paramList">パラメータセット.</param>
	/// <param name="view">生成済みのUIのハンドル.</param>
	public void Setup(List<CardSelectorCard.CardParam> paramList, CardSelectorScrollView view)
	{
		this.m_ParamList = paramList;
		this.m_View = view;

		if (this.m_View != null)
		{
			// The view calls back into this controller's SetupPage, UpdatePage and ActivatePage.
			this.m_View.Setup(this, null, 0);
		}
	}

	/// <summary>
	/// 次のページへ移動してもよいか.
	/// </summary>
	/// <param name="index">移動先のインデックス.</param>
	/// <returns>「はい」か.</returns>
	public bool AllowMovePage(int index)
	{
		// Every page move is allowed; the page bounds are left to the scroll view.
		return true;
	}

	/// <summary>
	/// ページ生成要求.
	/// </summary>
	/// <param name="index">生成するページのインデックス.</param>
	public void SetupPage(int index, Transform container)
	{
		this.m_View.CreatePage(container);
	}

	/// <summary>
	/// ページの更新要求.
	/// </summary>
	/// <param name="index">更新するページのインデックス.</param>
	/// <param name="container">ページの親トランスフォーム.</param>
	/// <returns>成功したか.</returns>
	public bool UpdatePage(int index, Transform container)
	{
		// The list item is assumed to be the first child that CreatePage adds to the container.
		CardSelectorListItem list = container.GetChild(0).GetComponent<CardSelectorListItem>();
		int length = list.SlotCount;
		int start = index * length;
		// 何枚目まで実表示枚数
		int num = Mathf.Min(this.m_ParamList.Count - start, length);

		// データのあるスロットを表示する
		int c = 0;
		for (; c < num; c++)
		{
			CardSelectorCard slot = list.GetSlot(c);
			slot.gameObject.SetActive(true);

			CardSelectorCard.CardParam param = this.m_ParamList[start + c];
			slot.Initialize(param);
		}

		// Slots without data are hidden, not cleared, so they keep their old card until they are
		// used again.
		for (; c < length; c++)
		{
			CardSelectorCard slot = list.GetSlot(c);
			slot.gameObject.SetActive(false);
		}

		// The page count rounds up: (14 + 5) / 6 = 3. Zero cards gives 0 pages, and zero slots
		// would divide by zero.
		this.m_MaxPage = (this.m_ParamList.Count + (length - 1)) / length;
		return true;
	}

	/// <summary>
	/// 非同期ページの更新要求.
	/// </summary>
	/// <param name="index">更新するページのインデックス.</param>
	/// <param name="container">ページの親トランスフォーム.</param>
	/// <returns>コルーチンハンドル.</returns>
	public System.Collections.IEnumerator UpdatePageAsync(int index, Transform container)
	{
		yield return null;
	}

	/// <summary>
	/// ページがアクティベートされた.
	/// </summary>
	/// <param name="index">ページのインデックス.</param>
	/// <param name="container">ページの親トランスフォーム.</param>
	public void ActivatePage(int index, Transform container)
	{
		this.m_View.UpdatePage();
	}
}
