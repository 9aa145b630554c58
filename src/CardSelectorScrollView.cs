/*
 * Paged card scroll view. CreatePage instantiates a list-item page in a container and wires each
 * slot's click to show card details and its drag to page turns. UpdatePage shows the previous and
 * next buttons according to the current page and the controller's MaxPage.
 */
using UnityEngine;

/// <summary>
/// スクロールビュー.
/// </summary>
public class CardSelectorScrollView : ScrollView
{
	/// <summary>
	/// ページ移動とみなされる移動量.
	/// </summary>
	private const float c_Threshold = 300.0f;

	/// <summary>
	/// 前ページボタン.
	/// </summary>
	public GameObject m_PrevButton;

	/// <summary>
	/// 次ページボタン.
	/// </summary>
	public GameObject m_NextButton;

	/// <summary>
	/// プレハブのフルパス.
	/// </summary>
	public string m_Path;

	/// <summary>
	/// 移動量検出向き.
	/// </summary>
	private readonly Vector2[] r_DirTable = new Vector2[]
	{
		new Vector2( 1.0f , 0.0f), 	// SCROLL_DIRECTION.HORIZONTAL
		new Vector2( 0.0f ,-1.0f), 	// SCROLL_DIRECTION.VERTICAL
	};

	/// <summary>
	/// ページ生成.
	/// </summary>
	/// <param name="container">ページコンテナ.</param>
	public void CreatePage(Transform container)
	{
		var obj = SystemFunction.Instantiate("Assets/Resources/Prefabs/" + this.m_Path, container);

		// The page is moved to the ui_fore layer and reset to the container's origin at unit
		// scale.
		NGUITools.SetLayer(obj , LayerMask.NameToLayer("ui_fore"));

		Transform trans = obj.transform;
		trans.parent = container;
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;

		var item = obj.GetComponent<CardSelectorListItem>();

		for (int i = 0; i < item.SlotCount; i++)
		{
			CardSelectorCard card = item.GetSlot(i);
			UIEventListener listener = UIEventListener.Get(card.gameObject);
			listener.onClick += this.onClickCard;
			listener.onDrag += this.onDragListItem;
		}
	}

	/// <summary>
	/// ページ更新.
	/// </summary>
	public void UpdatePage()
	{
		// The previous button shows past the first page and the next button before the last; with
		// MaxPage 3 and index 2, only the previous button is active.
		int index = this.NowIndex;
		int num = this.controller.MaxPage;

		if (this.m_PrevButton != null)
		{
			this.m_PrevButton.SetActive(index > 0);
		}
		if (this.m_NextButton != null)
		{
			this.m_NextButton.SetActive(index < num - 1);
		}
	}

	/// <summary>
	/// 子クラスごとにSetup追加分.
	/// </summary>
	protected override void SetupSelf()
	{
		// Both buttons are optional; each one assigned turns one page per click.
		if (this.m_PrevButton != null)
		{
			UIEventListener listener = UIEventListener.Get(this.m_PrevButton);
			listener.onClick += this.onPrevButton;
		}
		if (this.m_NextButton != null)
		{
			UIEventListener listener = UIEventListener.Get(this.m_NextButton);
			listener.onClick += this.onNextButton;
		}
	}

	/// <summary>
	/// 前ページボタン押下.
	/// </summary>
	/// <param name="go">ゲームオブジェクト.</param>
	private void onPrevButton(GameObject go)
	{
		this.MovePrevPage(true);
	}

	/// <summary>
	/// 次ページボタン押下.
	/// </summary>
	/// <param name="go">ゲームオブジェクト.</param>
	private void onNextButton(GameObject go)
	{
		this.MoveNextPage(true);
	}

	/// <summary>
	/// アイテム単体がクリックされた.
	/// </summary>
	/// <param name="go">押下されたアイテムだったGameObject.</param>
	public void onClickCard(GameObject go)
	{
		CardSelectorCard card = go.GetComponent<CardSelectorCard>();
		card.ShowDetail();
	}

	/// <summary>
	/// アイテム単体で掴まれて移動した.
	/// </summary>
	/// <param name="go">移動したゲームオブジェクト.</param>
	/// <param name="delta">移動量.</param>
	public void onDragListItem(GameObject go, Vector2 delta)
	{
		// スクロール方向の移動量が閾値を超えていたら前後のページ移動の処理をする
		float move = Vector2.Dot(delta, r_DirTable[(int)this.orientation]);
		// Each drag event's delta is projected onto the scroll axis and squared against 300, so a
		// single event must move more than about 17.3 units. A positive projection (rightward, or
		// downward when vertical) goes to the previous page.
		if (c_Threshold < (move * move))
		{
			if (move > 0.0f)
			{
				// 手前に引かれた
				this.MovePrevPage(true);
			}
			else
			{
				//奥に引かれた.
				this.MoveNextPage(true);
			}
		}
	}
}
