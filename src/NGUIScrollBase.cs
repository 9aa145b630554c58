using System;
using UnityEngine;

/// <summary>
/// Base of the pooled scroll lists NGUIScrollPanel (a clipped UIPanel) and NGUIScrollCamera (a
/// UIDraggableCamera). The subclass's StartLoad works out the layout into the fields below and
/// sets the loading step on m_Proc; the base runs m_Proc each frame, and keeps the scroll bar and
/// the two edge signs in step with the position the subclass measured.
/// </summary>
public abstract class NGUIScrollBase : MonoBehaviour
{
	/// <summary>
	/// スクロール端.
	/// </summary>
	[Flags]
	public enum ScrollEdge
	{
		None	= 0,
		Start	= 1 << 0,
		End		= 1 << 1,
	}

	/// <summary>
	/// アイテムを並べるグリッド (its cell size and arrangement give the layout).
	/// </summary>
	[SerializeField]
	protected UIGrid		m_Grid = null;

	/// <summary>
	/// アイテムの親.
	/// </summary>
	[SerializeField]
	protected Transform		m_ParentTransform = null;

	/// <summary>
	/// アイテムのプレハブ, or else the path of one.
	/// </summary>
	[SerializeField]
	protected GameObject	m_ItemPrefab = null;
	[SerializeField]
	protected string		m_ItemPath = null;

	/// <summary>
	/// スクロールバー (may be none).
	/// </summary>
	[SerializeField]
	protected UIScrollBar	m_ScrollBar = null;

	/// <summary>
	/// 先頭/終端の先にまだアイテムがあることを示すオブジェクト (may be none).
	/// </summary>
	[SerializeField]
	protected GameObject	m_ScrollFirstSignObject = null;
	[SerializeField]
	protected GameObject	m_ScrollLastSignObject = null;

	/// <summary>
	/// 表示範囲の前後に余分に作るアイテム数.
	/// </summary>
	[SerializeField]
	protected int			m_ScrollInAidItemNum = 1;

	/// <summary>
	/// スクロールに使うアイテムサイズ (0: the grid cell size).
	/// </summary>
	[SerializeField]
	protected float			m_ScrollItemSize = 0.0f;

	/// <summary>
	/// 1フレームに1個ずつロードするか.
	/// </summary>
	[SerializeField]
	protected bool			m_BackgroundLoad = false;

	/// <summary>
	/// アイテム置換デリゲート (previous index, new index, object): called for each object made or
	/// moved to another index; the object may be null.
	/// </summary>
	protected Action<int, int, GameObject> m_ReplaceDelegate;

	/// <summary>
	/// ロード完了時のデリゲート.
	/// </summary>
	public Action onLoadedItem;

	/// <summary>
	/// プロシージャ.
	/// </summary>
	protected Procedure		m_Proc = new Procedure();

	protected bool			m_Started;			// Start済み
	protected int			m_ItemNum;			// アイテム数
	protected int			m_ScrollItemNum;	// スクロール範囲のアイテム数
	protected int			m_ScrollInItemNum;	// 表示範囲に入るアイテム数
	protected int			m_ScrollInItemMax;	// 作るアイテム数
	protected int			m_StartIndex;		// 最初に作るインデックス
	protected int			m_EndOfIndex;		// 作った最後のインデックス
	protected int			m_LoadIndex;		// ロード中のインデックス
	protected float			m_ItemSize;			// アイテムサイズ
	protected float			m_ItemSizeDelta;	// アイテムサイズとスクロールアイテムサイズの差
	protected float			m_InitialPosition;	// 初期位置
	protected float			m_Position;			// 現在位置
	protected float			m_PrevPosition;		// 前フレームの位置
	protected float			m_ClipRange;		// 表示範囲
	protected float			m_ClipRangeLimit;	// 表示範囲 (before softness)
	protected float			m_ScrollStart;		// スクロール開始位置
	protected float			m_ScrollEnd;		// スクロール終了位置
	protected float			m_ScrollStartFirst;	// 先送りを始める位置
	protected float			m_ScrollStartLast;	// 後戻りを始める位置
	protected bool			m_ScrollForce;		// 強制スクロール
	protected bool			m_StartScrollbar;	// スクロールバー使用中
	protected ScrollEdge	m_Edge;				// スクロール端

	public Action<int, int, GameObject> ReplaceDelegate
	{
		get { return m_ReplaceDelegate; }
		set { m_ReplaceDelegate = value; }
	}

	public UIGrid Grid
	{
		get { return m_Grid; }
		set { m_Grid = value; }
	}

	public Transform ParentTransform
	{
		get { return m_ParentTransform; }
		set { m_ParentTransform = value; }
	}

	public GameObject ItemPrefab
	{
		get { return m_ItemPrefab; }
		set { m_ItemPrefab = value; }
	}

	public UIScrollBar ScrollBar
	{
		get { return m_ScrollBar; }
		set { m_ScrollBar = value; }
	}

	public GameObject ScrollFirstSignObject
	{
		get { return m_ScrollFirstSignObject; }
		set { m_ScrollFirstSignObject = value; }
	}

	public GameObject ScrollLastSignObject
	{
		get { return m_ScrollLastSignObject; }
		set { m_ScrollLastSignObject = value; }
	}

	public int ItemNum
	{
		get { return m_ItemNum; }
	}

	/// <summary>
	/// スクロールできるか: forced, or more items than the view holds.
	/// </summary>
	public bool IsEnableScroll
	{
		get { return m_ScrollForce || m_ItemNum > m_ScrollInItemNum; }
	}

	/// <summary>
	/// インデックスのアイテム (items are named by their four-digit index). Null when that index
	/// is not made now.
	/// </summary>
	public Transform GetItem(int index)
	{
		return m_ParentTransform.FindChild(string.Format("{0:D4}", index));
	}

	/// <summary>
	/// 作られているアイテム: every child of the item parent, in child order. Null without a
	/// parent.
	/// </summary>
	public Transform[] GetItems()
	{
		if (m_ParentTransform == null)
		{
			return null;
		}
		Transform[] items = new Transform[m_ParentTransform.childCount];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = m_ParentTransform.GetChild(i);
		}
		return items;
	}

	/// <summary>
	/// ドラッグでスクロールさせるか.
	/// </summary>
	public abstract bool IsScroll { get; set; }

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
		m_Started = true;
	}

	protected virtual void Update()
	{
		m_Proc.Execute();

		// Only while a list is loaded (ClearItem stops the procedure).
		if (m_Proc.Func != null)
		{
			if (m_StartScrollbar == true)
			{
				UpdateScrollbar();
			}
			UpdateScrollSign();
		}
	}

	protected virtual void OnDestroy()
	{
		m_Proc.Func = null;
		m_ReplaceDelegate = null;
		onLoadedItem = null;
	}

	/// <summary>
	/// Called before and after the base moves the scroll bar, so the subclass can keep the bar's
	/// change from moving the list back.
	/// </summary>
	protected virtual void PreScrollBarChange()
	{
	}

	protected virtual void PostScrollBarChange()
	{
	}

	/// <summary>
	/// スクロールバー初期化: its size is the visible share of the list.
	/// </summary>
	protected void InitScrollbar()
	{
		if (m_ScrollBar == null)
		{
			m_StartScrollbar = false;
			return;
		}
		float length = m_ScrollItemNum * m_ItemSize;
		PreScrollBarChange();
		m_ScrollBar.barSize = (length > 0.0f) ? Mathf.Clamp01(m_ClipRange / length) : 1.0f;
		PostScrollBarChange();
		m_StartScrollbar = true;
		UpdateScrollbar();
	}

	/// <summary>
	/// スクロールサイン初期化: shown only when the list can scroll that way.
	/// </summary>
	protected void InitScrollSign()
	{
		m_Edge = ScrollEdge.Start;
		if (IsEnableScroll == false)
		{
			m_Edge |= ScrollEdge.End;
		}
		UpdateScrollSign();
	}

	/// <summary>
	/// スクロールバーを現在位置に合わせる.
	/// </summary>
	private void UpdateScrollbar()
	{
		if (m_ScrollBar == null)
		{
			return;
		}
		float range = m_ScrollEnd - m_ScrollStart;
		float value = (range != 0.0f) ? Mathf.Clamp01((m_PrevPosition - m_ScrollStart) / range) : 0.0f;
		PreScrollBarChange();
		m_ScrollBar.scrollValue = value;
		PostScrollBarChange();
	}

	/// <summary>
	/// スクロールサインを端フラグに合わせる.
	/// </summary>
	private void UpdateScrollSign()
	{
		if (m_ScrollFirstSignObject != null)
		{
			m_ScrollFirstSignObject.SetActive((m_Edge & ScrollEdge.Start) == 0);
		}
		if (m_ScrollLastSignObject != null)
		{
			m_ScrollLastSignObject.SetActive((m_Edge & ScrollEdge.End) == 0);
		}
	}
}
