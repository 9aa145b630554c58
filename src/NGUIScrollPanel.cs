/*
 * Keeps a small window of item objects inside a clipped NGUI panel and recycles them as the panel
 * is dragged, so a long list needs only m_ScrollInItemMax live children. StartLoad runs Start, and
 * through it Initialize once. It then works out the scroll bounds from the grid cell size and clip
 * range, places the panel at the focus position and hands loading to m_Proc.Func. LoadAll or
 * LoadItem creates children named by four-digit index and then switches m_Proc.Func to Process.
 * Process renames and shifts those children by whole windows as the panel moves, reports each move
 * through m_ReplaceDelegate, and sets the edge flags.
 */
using UnityEngine;

[AddComponentMenu ("Velrenia/Common/NGUIScrollPanel")]
public class NGUIScrollPanel : NGUIScrollBase
{
    /// <summary>
    /// Draggable Panel.
    /// </summary>
    [SerializeField]
    private UIPanel	m_ScrollPanel = null;

    /// <summary>
    /// Center on child.
    /// </summary>
	[SerializeField]
	private bool	m_CenterOnChild = false;

    /// <summary>
    /// Initial clip range.
    /// </summary>
	[HideInInspector]
	private Vector4	m_InitialClipRange;

    /// <summary>
    /// Gets or sets the scroll panel.
    /// </summary>
    /// <value>The scroll panel.</value>
    public UIPanel					ScrollPanel
    {
        get { return m_ScrollPanel; }
        set { m_ScrollPanel = value; }
    }

	/// <summary>
	/// Gets the center on child.
	/// </summary>
	/// <value>The center on child.</value>
	public bool						CenterOnChild
	{
		get { return m_CenterOnChild; }
		set { m_CenterOnChild = value; }
	}

	/// <summary>
	///	Gets a value indicating whether this script is scroll.
	/// </summary>
	/// <value>true if this script is scroll; otherwise, false.</value>
	public override bool IsScroll
	{
		// Reads and writes the enabled flag of the UIDraggablePanel on m_ScrollPanel, so turning
		// this off stops dragging without touching the loaded items.
		get { return m_ScrollPanel.GetComponent<UIDraggablePanel>().enabled == true; }
		set { m_ScrollPanel.GetComponent<UIDraggablePanel>().enabled = value; }
	}

    /// <summary>
	/// Awake this instance.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	protected override void Start()
	{
		// m_Started comes from the base. Once it is true, Start returns without calling Initialize
		// again, so the first captured position and clip range stay the reference that StartLoad
		// builds its bounds from.
		if ( m_Started == true )
		{
			return;
		}
		Initialize();
		base.Start();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	protected override void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		m_ScrollPanel = null;
	}

    /// <summary>
    /// Initialize this instance.
    /// </summary>
	public void Initialize()
	{
		// Only the offset on the scroll axis is recorded. For an arrangement that is neither
		// Horizontal nor Vertical, m_InitialPosition keeps its previous value.
		if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
		{
			m_InitialPosition = m_ScrollPanel.transform.localPosition.x;
		}
		else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
		{
			m_InitialPosition = m_ScrollPanel.transform.localPosition.y;
		}
		// Saved once as the base that StartLoad resets to every time, so the bounds do not drift
		// after the panel has been dragged and its clip range offset.
		m_InitialClipRange = m_ScrollPanel.clipRange;
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
	public void StartLoad( int item_num )
	{
		// The chain of overloads fills missing arguments with focus index 0, no forced scroll and
		// no kept position.
		StartLoad(item_num, 0);
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
    /// <param name="focus_index">Focus index.</param>
	public void StartLoad( int item_num, int focus_index )
	{
		StartLoad(item_num, focus_index, false);
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
    /// <param name="focus_index">Focus index.</param>
    /// <param name="force_scroll">If set to <c>true</c> force scroll.</param>
	public void StartLoad( int item_num, int focus_index, bool force_scroll )
	{
		StartLoad(item_num, focus_index, force_scroll, false);
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
    /// <param name="focus_index">Focus index.</param>
    /// <param name="force_scroll">If set to <c>true</c> force scroll.</param>
    /// <param name="keep_last_position">If set to <c>true</c> keep last position.</param>
	public void StartLoad( int item_num, int focus_index, bool force_scroll, bool keep_last_position )
	{
		// Start calls Initialize only on the first call, so the first StartLoad also captures the
		// initial position and clip range.
		Start();

		// アイテム数設定
		m_ItemNum = item_num;

		// スクロール可能数/スクロールアイテム数更新
		m_ScrollInItemNum = SystemFunction.GetDraggablePanelInItems(m_ScrollPanel, m_Grid);
		// The window holds the items that fit in view plus m_ScrollInAidItemNum spare items on
		// each side. For example, 4 in view with 1 aid item gives 6 live children.
		m_ScrollInItemMax = m_ScrollInItemNum + (m_ScrollInAidItemNum*2);
		m_ScrollItemNum = m_ItemNum;

		// スクロール設定
		m_ScrollForce = force_scroll;
		// 有効スクロールならフォーカスは中央表示
		if ( IsEnableScroll == true )
		{
			// IsEnableScroll comes from the base. When it is false and centering is off, the focus
			// is pinned to the first item instead.
			m_ScrollPanel.GetComponent<UIDraggablePanel>().enabled = true;
		}
		else
		{
			// 中央表示じゃない場合はインデックスを先頭で固定
			if ( m_CenterOnChild == false )
			{
				focus_index = 0;
			}
		}

		// アイテムサイズ取得
		if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
		{
			m_ItemSize = m_Grid.cellWidth;
		}
		else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
		{
			m_ItemSize = m_Grid.cellHeight;
		}

		// アイテムサイズチェック
		if ( m_ScrollItemSize == 0.0f )
		{
			m_ScrollItemSize = m_ItemSize;
		}
		// This is zero while m_ScrollItemSize is unset, because it was just seeded from the cell
		// size. A nonzero delta shifts m_ScrollEnd by that difference.
		m_ItemSizeDelta = m_ItemSize - m_ScrollItemSize;

		// 位置算出
		float position = 0.0f;
		if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
		{
			m_PrevPosition = m_InitialPosition;
			m_ClipRange = m_InitialClipRange.z;
			m_ClipRangeLimit = m_ClipRange;
			if ( m_ScrollPanel.clipping == UIDrawCall.Clipping.SoftClip )
			{
				// With soft clipping, the usable extent shrinks by the softness on both sides, so
				// a width of 400 with softness 20 leaves 360.
				m_ClipRange -= (m_ScrollPanel.clipSoftness.x * 2.0f);
			}
			// スクロール領域を計算
			position = m_ClipRange + (m_ItemSize*(m_ScrollInAidItemNum*2));
			m_ScrollStart = m_InitialPosition;
			// This is the far end of travel toward negative x, capped at m_ScrollStart. With 10
			// items of size 100, clip 400, initial 0 and delta 0 it is -600. With 2 items the
			// first term is 200, so Mathf.Min gives 0 and start and end meet.
			m_ScrollEnd = Mathf.Min(-(m_ScrollItemNum*m_ItemSize) + (m_ClipRange + m_InitialPosition) + m_ItemSizeDelta, m_ScrollStart);
			// (position - m_ClipRange) / 2 equals m_ItemSize * m_ScrollInAidItemNum. With size
			// 100, one aid item and initial 0, this threshold is 0, and the last threshold below
			// is -600 for 10 items and clip 400. Process uses both thresholds to count how many
			// slots to recycle.
			m_ScrollStartFirst = -((position-m_ClipRange) * 0.5f) + (m_ItemSize + m_InitialPosition);
			m_ScrollStartLast = -(m_ItemNum*m_ItemSize) + m_ClipRange + ((position-m_ClipRange) * 0.5f) - m_ItemSize + m_InitialPosition;

			// フォーカス位置を求める
			float focus;
			if ( keep_last_position == true )
			{
				focus = m_ScrollPanel.transform.localPosition.x;
				// This inverts the formula in the else branch. A panel at -150 with size 100, clip
				// 400 and initial 0 gives round(-(-150 - 200 + 50) / 100) = 3.
				focus_index = Mathf.RoundToInt(-((focus-m_InitialPosition-(m_ClipRange/2.0f)+(m_ItemSize/2.0f))/m_ItemSize));
			}
			else
			{
				// This is the offset that brings the focus item to the middle of the clip. Index 3
				// with size 100, clip 400 and initial 0 gives -300 + 200 - 50 = -150.
				focus = ( -(focus_index*m_ItemSize) + (m_ClipRange/2.0f) - (m_ItemSize/2.0f) ) + m_InitialPosition;
			}

			// スクロール範囲内か
			if ( focus > m_ScrollStart )
			{
				// 先頭出し
				m_StartIndex = 0;
				// Without centering, the focus is clamped to the scroll range. With centering it
				// is left past the edge, so the item can still sit in the middle of the view.
				if ( m_CenterOnChild == false )
				{
					focus = m_ScrollStart;
				}
			}
			else if ( focus < m_ScrollEnd )
			{
				// 最後に出し
				m_StartIndex = m_ItemNum - m_ScrollInItemMax;
				// This covers lists shorter than the window, where m_ItemNum - m_ScrollInItemMax
				// is negative.
				if ( m_StartIndex < 0 )
				{
					m_StartIndex = 0;
				}
				if ( m_CenterOnChild == false )
				{
					focus = m_ScrollEnd;
				}
			}
			else
			{
				// Centres the window on the focus item, then clamps the start into 0 to m_ItemNum
				// - m_ScrollInItemMax. Focus 5 with window 6 starts at 2, which drops to 1 when
				// only 7 items exist.
				m_StartIndex = focus_index-(m_ScrollInItemMax/2);
				if ( (m_StartIndex+m_ScrollInItemMax) > m_ItemNum )
				{
					m_StartIndex = m_ItemNum - m_ScrollInItemMax;
				}
				if ( m_StartIndex < 0 )
				{
					m_StartIndex = 0;
				}
			}

			// 初期位置設定
			m_PrevPosition = focus;
			Vector3 localPos = m_ScrollPanel.transform.localPosition;
			localPos.x = m_PrevPosition;
			m_ScrollPanel.GetComponent<UIDraggablePanel>().Press(true);
			m_ScrollPanel.transform.localPosition = localPos;
			Vector4 clipRange = m_InitialClipRange;
			// Shifts the clip opposite to the panel's move, so with unit-scale transforms the
			// visible area stays in place in the parent's space. A focus of -150 adds 150 to clip
			// x.
			clipRange.x += (m_InitialPosition-focus);
			m_ScrollPanel.clipRange = clipRange;
		}
		else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
		{
			m_PrevPosition = m_InitialPosition;
			m_ClipRange = m_InitialClipRange.w;
			m_ClipRangeLimit = m_ClipRange;
			if ( m_ScrollPanel.clipping == UIDrawCall.Clipping.SoftClip )
			{
				m_ClipRange -= (m_ScrollPanel.clipSoftness.y * 2.0f);
			}
			// スクロール領域を計算
			position = m_ClipRange + (m_ItemSize*(m_ScrollInAidItemNum*2));
			m_ScrollStart = m_InitialPosition;
			// Mirrors the horizontal case. Content runs toward positive y, so the end is the
			// larger value, and Mathf.Max keeps it no smaller than m_ScrollStart.
			m_ScrollEnd = Mathf.Max((m_ScrollItemNum*m_ItemSize) - m_ClipRange + m_InitialPosition - m_ItemSizeDelta, m_ScrollStart);
			m_ScrollStartFirst = ((position-m_ClipRange) * 0.5f) - m_ItemSize + m_InitialPosition;
			m_ScrollStartLast = (m_ItemNum*m_ItemSize) - m_ClipRange - ((position-m_ClipRange) * 0.5f) + m_ItemSize + m_InitialPosition;

			// フォーカス位置を求める
			float focus;
			if ( keep_last_position == true )
			{
				focus = m_ScrollPanel.transform.localPosition.y;
				// Same inverse as the horizontal branch, with the signs flipped for the positive-y
				// direction.
				focus_index = Mathf.RoundToInt((focus-m_InitialPosition+(m_ClipRange/2.0f)-(m_ItemSize/2.0f))/m_ItemSize);
			}
			else
			{
				focus = ( (focus_index*m_ItemSize) - (m_ClipRange/2.0f) + (m_ItemSize/2.0f) ) + m_InitialPosition;
			}

			// スクロール範囲内か
			if ( focus < m_ScrollStart )
			{
				// 先頭出し
				m_StartIndex = 0;
				if ( m_CenterOnChild == false )
				{
					focus = m_ScrollStart;
				}
			}
			else if ( focus > m_ScrollEnd )
			{
				// 最後に出し
				m_StartIndex = m_ItemNum - m_ScrollInItemMax;
				if ( m_StartIndex < 0 )
				{
					m_StartIndex = 0;
				}
				if ( m_CenterOnChild == false )
				{
					focus = m_ScrollEnd;
				}
			}
			else
			{
				m_StartIndex = focus_index-(m_ScrollInItemMax/2);
				if ( (m_StartIndex+m_ScrollInItemMax) > m_ItemNum )
				{
					m_StartIndex = m_ItemNum - m_ScrollInItemMax;
				}
				if ( m_StartIndex < 0 )
				{
					m_StartIndex = 0;
				}
			}

			// 初期位置設定
			m_PrevPosition = focus;
			Vector3 localPos = m_ScrollPanel.transform.localPosition;
			localPos.y = m_PrevPosition;
			m_ScrollPanel.GetComponent<UIDraggablePanel>().Press(true);
			m_ScrollPanel.transform.localPosition = localPos;
			Vector4 clipRange = m_InitialClipRange;
			clipRange.y += (m_InitialPosition-focus);
			m_ScrollPanel.clipRange = clipRange;
		}

		InitScrollbar();
		InitScrollSign();

		// 強制スクロールでない、アイテム数が画面表示アイテム以下ならスクロールしない
		if ( m_ItemNum <= m_ScrollInItemNum && m_CenterOnChild == false && force_scroll == false )
		{
			// Runs after the IsEnableScroll branch and overrides it. A list that fits in view is
			// not draggable unless centering or force_scroll asks for it.
			m_ScrollPanel.GetComponent<UIDraggablePanel>().enabled = false;
		}

		if ( m_BackgroundLoad == true )
		{
			// Background loading creates one item per call of m_Proc.Func through LoadItem.
			// Otherwise LoadAll creates the whole window in a single call.
			m_Proc.Func = LoadItem;
		}
		else
		{
			m_Proc.Func = LoadAll;
		}
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
    /// <param name="focus_index">Focus index.</param>
    /// <param name="center">Center.</param>
    /// <param name="size">Size.</param>
	public void StartLoad( int item_num, int focus_index, Vector2 center, Vector2 size )
	{
		// Uses AlphaClip here and SoftClip in the next overload. m_InitialClipRange is reset to
		// the new range, and if Initialize runs inside StartLoad it reads the same range back from
		// the panel. The two-argument call leaves force_scroll and keep_last_position false.
		m_ScrollPanel.clipping = UIDrawCall.Clipping.AlphaClip;
		m_ScrollPanel.clipRange = new Vector4(center.x, center.y, size.x, size.y);
		m_InitialClipRange = m_ScrollPanel.clipRange;

		StartLoad( item_num, focus_index );
	}

    /// <summary>
    /// Starts the load.
    /// </summary>
    /// <param name="item_num">Item number.</param>
    /// <param name="focus_index">Focus index.</param>
    /// <param name="center">Center.</param>
    /// <param name="size">Size.</param>
    /// <param name="softness">Softness.</param>
	public void StartLoad( int item_num, int focus_index, Vector2 center, Vector2 size, Vector2 softness )
	{
		m_ScrollPanel.clipping = UIDrawCall.Clipping.SoftClip;
		m_ScrollPanel.clipRange = new Vector4(center.x, center.y, size.x, size.y);
		m_ScrollPanel.clipSoftness = softness;
		m_InitialClipRange = m_ScrollPanel.clipRange;

		StartLoad( item_num, focus_index );
	}

    /// <summary>
    /// Clears the item.
    /// </summary>
	public void ClearItem()
	{
		m_ItemNum = 0;
		m_LoadIndex = 0;
		// Children are destroyed from the last index down. Under Unity's Destroy the objects go
		// away only at the end of the frame.
		for ( int i = m_ParentTransform.childCount-1; i >= 0; i-- )
		{
			Transform delObj = m_ParentTransform.GetChild(i);
			UnityEngine.Object.Destroy(delObj.gameObject);
		}
		m_StartScrollbar = false;
		// Clearing the delegate stops any pending LoadItem or Process work until StartLoad is
		// called again.
		m_Proc.Func = null;
	}

    /// <summary>
    /// Loads all.
    /// </summary>
	private void LoadAll()
	{
		// アイテムをロードする
		for ( int i = m_StartIndex; i < m_StartIndex + m_ScrollInItemMax && i < m_ItemNum; i++ )
		{
			// The loop is bounded by both the window end and m_ItemNum, so a window that starts
			// near the end loads fewer than m_ScrollInItemMax items.
			GameObject obj = null;
			if ( m_ItemPrefab != null )
			{
				// The prefab takes precedence over m_ItemPath. The four-digit name, such as 0007
				// for index 7, is the key Process later passes to FindChild.
				obj = SystemFunction.Instantiate(m_ItemPrefab, m_ParentTransform, string.Format("{0:D4}", i));
			}
			else if ( string.IsNullOrEmpty(m_ItemPath) == false )
			{
				obj = SystemFunction.Instantiate(m_ItemPath, m_ParentTransform, string.Format("{0:D4}", i));
			}

			// 位置補正
			if ( obj != null )
			{
				if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
				{
					Vector3 localPos = obj.transform.localPosition;
					// Items are laid out one cell apart from m_InitialPosition, toward positive x
					// horizontally and negative y vertically.
					localPos.x = (m_ItemSize * i) + m_InitialPosition;
					obj.transform.localPosition = localPos;
				}
				else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
				{
					Vector3 localPos = obj.transform.localPosition;
					localPos.y = -(m_ItemSize * i) + m_InitialPosition;
					obj.transform.localPosition = localPos;
				}
			}

			// 置換デリゲート
			if ( m_ReplaceDelegate != null )
			{
				// Called with the same index twice, even when no object was created, in which case
				// obj is null. m_EndOfIndex still advances either way.
				m_ReplaceDelegate(i, i, obj);
			}

			m_EndOfIndex = i;
		}

		// 読み込みが終わったのでコールバック
		if ( onLoadedItem != null )
		{
			onLoadedItem();
		}
		// Because of this switch, recycling starts on the next call of m_Proc.Func.
		m_Proc.Func = Process;
	}

    /// <summary>
    /// Loads the item.
    /// </summary>
	private void LoadItem()
	{
		// アイテムをロードする
		int index = m_StartIndex + m_LoadIndex;
		// One item is created per call. m_LoadIndex counts the items created so far, and ClearItem
		// sets it back to zero.
		if ( index < (m_StartIndex + m_ScrollInItemMax) && index < m_ItemNum )
		{
			GameObject obj = null;
			if ( m_ItemPrefab != null )
			{
				obj = SystemFunction.Instantiate(m_ItemPrefab, m_ParentTransform, string.Format("{0:D4}", index));
			}
			else if ( string.IsNullOrEmpty(m_ItemPath) == false )
			{
				obj = SystemFunction.Instantiate(m_ItemPath, m_ParentTransform, string.Format("{0:D4}", index));
			}

			// 位置補正
			if ( obj != null )
			{
				if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
				{
					Vector3 localPos = obj.transform.localPosition;
					localPos.x = (m_ItemSize * index) + m_InitialPosition;
					obj.transform.localPosition = localPos;
				}
				else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
				{
					Vector3 localPos = obj.transform.localPosition;
					localPos.y = -(m_ItemSize * index) + m_InitialPosition;
					obj.transform.localPosition = localPos;
				}
			}

			// 置換デリゲート
			if ( m_ReplaceDelegate != null )
			{
				m_ReplaceDelegate(index, index, obj);
			}

			m_EndOfIndex = index;
			m_LoadIndex++;
		}
		else
		{
			// 読み込みが終わったのでコールバック
			if ( onLoadedItem != null )
			{
				onLoadedItem();
			}
			m_Proc.Func = Process;
		}
	}

    /// <summary>
    /// Process this instance.
    /// </summary>
	private void Process()
	{
		// アイテムを追加する
		m_Position = m_PrevPosition;
		if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
		{
			// Only the scroll axis is read. Recycling is skipped entirely when all items fit in
			// the window, since every item then already has a child.
			m_Position = m_ScrollPanel.transform.localPosition.x;
			if ( m_ItemNum > m_ScrollInItemMax )
			{
				// The sign of the move since the previous call decides the direction, and a zero
				// delta recycles nothing.
				float position = m_Position - m_PrevPosition;
				// 左に移動している場合
				if ( position < 0.0f )
				{
					// 要素が終端に達していない場合
					if ( m_EndOfIndex < m_ItemNum-1 )
					{
						// 右にある一つ前を探すために、端までロードする
						{
						    // Counts the slots passed beyond m_ScrollStartFirst. With threshold 0,
						    // size 100 and the panel at -250, this is 2.
						    int num = Mathf.FloorToInt((m_ScrollStartFirst - m_Position) / m_ItemSize);
						    // This is the lowest index still in the window. The toEnd expression
						    // below reduces to num, and it is clamped so the window never runs
						    // past the last item.
						    var end__Index = m_EndOfIndex - (m_ScrollInItemMax - 1);
						    int i;
						    var toEnd = end__Index + (num + (m_ScrollInItemMax - 1) - m_EndOfIndex);
						    if (toEnd > (m_ItemNum - m_ScrollInItemMax))
						    {
						        toEnd = m_ItemNum - m_ScrollInItemMax;
						    }
						    // Each child named i is renamed i + m_ScrollInItemMax and moved a
						    // whole window to the right. With window 6 and indices 0 to 5, num 2
						    // turns 0 and 1 into 6 and 7 and raises m_EndOfIndex from 5 to 7.
						    for (i = end__Index; i < toEnd; i++)
						    {
						        Transform currObj = m_ParentTransform.FindChild(string.Format("{0:D4}", i));
						        m_EndOfIndex++;
						        // m_EndOfIndex has already advanced, so a missing child still
						        // counts as recycled.
						        if (currObj == null)
						        {
						            continue;
						        }
						        GameObject obj = currObj.gameObject;
						        obj.name = string.Format("{0:D4}", i + m_ScrollInItemMax);
						        Vector3 localPos = obj.transform.localPosition;
						        localPos.x += (m_ItemSize * m_ScrollInItemMax);
						        obj.transform.localPosition = localPos;
						        // 置換デリゲート
						        if (m_ReplaceDelegate != null)
						        {
						            m_ReplaceDelegate(i, i + m_ScrollInItemMax, obj);
						        }
						    }
						}
					}
				}
				// 右に移動している場合
				else if ( position > 0.0f && m_EndOfIndex > m_ScrollInItemMax-1 )
				{
					// 右にある一つ前を探すために、端までロードする
					int currPos = Mathf.FloorToInt((m_Position - m_ScrollStartLast) / m_ItemSize);
					{
					    // This branch runs only when the window is not already at index 0, that
					    // is, when m_EndOfIndex is above m_ScrollInItemMax - 1.
					    var end__Index = m_EndOfIndex;
					    // The window end falls to m_ItemNum - 1 - currPos, but no lower than
					    // m_ScrollInItemMax - 1. Take 10 items, window 6, m_EndOfIndex 9 and the
					    // panel at -350 with last threshold -600, so currPos is 2. Children 9 and
					    // 8 become 3 and 2, and m_EndOfIndex drops to 7.
					    var toEnd = m_ItemNum - 1 - currPos;
					    int i;
					    if (toEnd < (m_ScrollInItemMax - 1))
					    {
					        toEnd = m_ScrollInItemMax - 1;
					    }
					    for (i = end__Index; i > toEnd; i--)
					    {
					        Transform currObj = m_ParentTransform.FindChild(string.Format("{0:D4}", i));
					        m_EndOfIndex--;
					        if (currObj == null)
					        {
					            continue;
					        }
					        GameObject obj = currObj.gameObject;
					        obj.name = string.Format("{0:D4}", i - m_ScrollInItemMax);
					        Vector3 localPos = obj.transform.localPosition;
					        localPos.x -= (m_ItemSize * m_ScrollInItemMax);
					        obj.transform.localPosition = localPos;
					        // 置換デリゲート
					        if (m_ReplaceDelegate != null)
					        {
					            m_ReplaceDelegate(i, i - m_ScrollInItemMax, obj);
					        }
					    }
					}
				}
			}
		}
		else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
		{
			// Same scheme on y: a positive delta moves toward later items, and children shift down
			// by a whole window.
			m_Position = m_ScrollPanel.transform.localPosition.y;
			if ( m_ItemNum > m_ScrollInItemMax )
			{
				float position = m_Position - m_PrevPosition;
				// 下に移動している場合
				if ( position > 0.0f )
				{
					// 要素が終端に達していない場合
					if ( m_EndOfIndex < m_ItemNum-1 )
					{
						// 左にある一つ前を探すために、端までロードする
						{
						    int num = Mathf.FloorToInt((m_Position - m_ScrollStartFirst) / m_ItemSize);
						    var end__Index = m_EndOfIndex - (m_ScrollInItemMax - 1);
						    int i;
						    var toEnd = end__Index + (num + (m_ScrollInItemMax - 1) - m_EndOfIndex);
						    if (toEnd > (m_ItemNum - m_ScrollInItemMax))
						    {
						        toEnd = m_ItemNum - m_ScrollInItemMax;
						    }
						    for (i = end__Index; i < toEnd; i++)
						    {
						        Transform currObj = m_ParentTransform.FindChild(string.Format("{0:D4}", i));
						        m_EndOfIndex++;
						        if (currObj == null)
						        {
						            continue;
						        }
						        GameObject obj = currObj.gameObject;
						        obj.name = string.Format("{0:D4}", i + m_ScrollInItemMax);
						        Vector3 localPos = obj.transform.localPosition;
						        localPos.y -= (m_ItemSize * m_ScrollInItemMax);
						        obj.transform.localPosition = localPos;
						        // 置換デリゲート
						        if (m_ReplaceDelegate != null)
						        {
						            m_ReplaceDelegate(i, i + m_ScrollInItemMax, obj);
						        }
						    }
						}
					}
				}
				// 上に移動している場合
				else if ( position < 0.0f && m_EndOfIndex > m_ScrollInItemMax-1 )
				{
					// 左にある一つ前を探すために、端までロードする
					int currPos = Mathf.FloorToInt((m_ScrollStartLast - m_Position) / m_ItemSize);
					{
					    var end__Index = m_EndOfIndex;
					    var toEnd = m_ItemNum - 1 - currPos;
					    int i;
					    if (toEnd < (m_ScrollInItemMax - 1))
					    {
					        toEnd = m_ScrollInItemMax - 1;
					    }
					    for (i = end__Index; i > toEnd; i--)
					    {
					        Transform currObj = m_ParentTransform.FindChild(string.Format("{0:D4}", i));
					        m_EndOfIndex--;
					        if (currObj == null)
					        {
					            continue;
					        }
					        GameObject obj = currObj.gameObject;
					        obj.name = string.Format("{0:D4}", i - m_ScrollInItemMax);
					        Vector3 localPos = obj.transform.localPosition;
					        localPos.y += (m_ItemSize * m_ScrollInItemMax);
					        obj.transform.localPosition = localPos;
					        // 置換デリゲート
					        if (m_ReplaceDelegate != null)
					        {
					            m_ReplaceDelegate(i, i - m_ScrollInItemMax, obj);
					        }
					    }
					}
				}
			}
		}
		// Stored after recycling, so the next call measures only the movement from this point on.
		m_PrevPosition = m_Position;

		// スクロール端フラグ確保
		m_Edge = ScrollEdge.None;
		if ( m_Grid.arrangement == UIGrid.Arrangement.Horizontal )
		{
			// Edges are tested on rounded values with a 2-unit tolerance. With start 0, a position
			// of -1.6 rounds to 0 and counts as at the start, while -2.6 does not. When start and
			// end coincide, both flags are set.
			if ( Mathf.RoundToInt(m_Position+2.0f) >= Mathf.RoundToInt(m_ScrollStart) )
			{
				m_Edge |= ScrollEdge.Start;
			}
			if ( Mathf.RoundToInt(m_Position-2.0f) <= Mathf.RoundToInt(m_ScrollEnd) )
			{
				m_Edge |= ScrollEdge.End;
			}
		}
		else if ( m_Grid.arrangement == UIGrid.Arrangement.Vertical )
		{
			if ( Mathf.RoundToInt(m_Position-2.0f) <= Mathf.RoundToInt(m_ScrollStart) )
			{
				m_Edge |= ScrollEdge.Start;
			}
			if ( Mathf.RoundToInt(m_Position+2.0f) >= Mathf.RoundToInt(m_ScrollEnd) )
			{
				m_Edge |= ScrollEdge.End;
			}
		}
	}

	protected override void PreScrollBarChange()
	{
		// Paired with PostScrollBarChange, which clears the flag again. Between the two calls, the
		// draggable panel's callbacks are suppressed while the scrollbar moves the content.
		m_ScrollPanel.GetComponent<UIDraggablePanel>().IgnoreCallbacks=true;
	}

	protected override void PostScrollBarChange()
	{
		m_ScrollPanel.GetComponent<UIDraggablePanel>().IgnoreCallbacks=false;
	}
}
