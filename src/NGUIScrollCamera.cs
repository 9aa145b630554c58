/*
 * Scrolls a long list through an NGUI draggable camera while keeping only a window of item objects
 * alive: the visible count plus aid items on each side. StartLoad measures the grid and the clip,
 * works out the scroll bounds and a starting window around a focus index, places the camera, and
 * then hands m_Proc.Func either LoadAll or LoadItem. Either one builds the window and then
 * switches m_Proc.Func to Process. Process recycles items by renaming them and moving them a whole
 * window ahead or back as the camera moves, then sets the edge flags. Items are named by their
 * four-digit index so that Process can find them again by name. Dragging is switched off by
 * zeroing the camera's scale and switched on by restoring the scale saved in Awake.
 */
using UnityEngine;
using System;

/**
 * @brief	NGUI 用スクロールカメラ
 */

[AddComponentMenu("Velrenia/Common/NGUIScrollCamera")]
public class NGUIScrollCamera	: NGUIScrollBase
{
	[SerializeField]
	private	Camera	m_ScrollCamera;			// スクロール コンテンツ カメラ
	[SerializeField]
	private	bool	m_CenterOnChild;		// 1個のとき中央に配置するか
	/// <summary>
	/// Holds the draggable camera's scale as Awake found it. Zero means dragging is off, so this
	/// copy is the only way to turn dragging back on.
	/// </summary>
	private	Vector2	m_Scale;				// スクロール スケール（スケール＝0で制御しているので、必要な時に取っておく）
/**
 * @brief	スクロール カメラ
 */
	public	Camera ScrollCamera{
		get{ return this.m_ScrollCamera; }
		set{ this.m_ScrollCamera = value; }
	}
/**
 * @brief	1個のとき中央に配置するか
 */
	public	bool CenterOnChild{
		get{ return this.m_CenterOnChild; }
		set{ this.m_CenterOnChild = value; }
	}
/**
 * @brief	スクロール可能かどうか
 */
	public	override bool IsScroll{
		// Reports whether scroll is on from a non-zero drag scale. Setting true restores m_Scale,
		// so it gives the real value only after Awake has run.
		get{ return this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale != Vector2.zero; }
		set{
			if( value == true ){
				this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale = this.m_Scale;
			} else {
				this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale = Vector2.zero;
			}
		}
	}
/**
 * @brief	Awake
 */
	protected override void Awake()
	{
		base.Awake();
		// Saves the scale before StartLoad or IsScroll can set it to zero.
		this.m_Scale = this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale;
	}
/**
 * @brief	Start
 */
	protected override void Start()
	{
		// StartLoad calls Start itself. Once m_Started is set, this check keeps Initialize from
		// reading the camera position a second time after it has moved.
		if( this.m_Started == true ){
			return;
		}
		this.Initialize();
		base.Start();
	}
/**
 * @brief	Update
 */
	protected override void Update()
	{
		base.Update();
	}
/**
 * @brief	削除
 */
	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.m_ScrollCamera	= null;
	}
/**
 * @brief	初期化
 */
	public	void	Initialize()
	{
		// Records the camera's starting coordinate on the scroll axis. Every item and scroll
		// position below is an offset from it. Any other arrangement leaves it unchanged.
		if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
			this.m_InitialPosition	= this.m_ScrollCamera.transform.localPosition.x;
		} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
			this.m_InitialPosition	= this.m_ScrollCamera.transform.localPosition.y;
		}
	}
/**
 * @brief	ロード
 */
	public	void StartLoad( int item_num )
	{
		// The shorter overloads use focus index 0, no forced scroll and no kept position.
		this.StartLoad( item_num, 0 );
	}
	public	void StartLoad( int item_num, int focus_index )
	{
		this.StartLoad( item_num, focus_index, false );
	}
	public	void StartLoad( int item_num, int focus_index, bool force_scroll )
	{
		this.StartLoad( item_num, focus_index, force_scroll, false );
	}
	public	void StartLoad( int item_num, int focus_index, bool force_scroll, bool keep_last_position )
	{
		// Runs Start first so that m_InitialPosition is set before any bounds are computed from
		// it.
		this.Start();

		this.m_ItemNum		= item_num;
		this.m_ScrollInItemNum = SystemFunction.GetDraggableCameraInItems( this.m_ScrollCamera, this.m_Grid );
		// The window holds the visible count plus the aid count on both sides (the shift doubles
		// it). For example, 5 visible and 2 aid items give 9 live objects.
		this.m_ScrollInItemMax = this.m_ScrollInItemNum + (this.m_ScrollInAidItemNum << 1);
		this.m_ScrollItemNum	= this.m_ItemNum;
		this.m_ScrollForce		= force_scroll;

		// If scrolling is not enabled and items are not centred, the focus falls back to the first
		// item.
		if( this.IsEnableScroll == true ){
			this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale = this.m_Scale;
		} else {
			if( this.m_CenterOnChild == false ){
				focus_index	= 0;
			}
		}

		// 押下状態にすることで慣性をキャンセル（トランスフォームの数値が飛ばずに収束するようにする）
		this.m_ScrollCamera.GetComponent<UIDraggableCamera>().Press( true );

		if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
			this.m_ItemSize			= this.m_Grid.cellWidth;
		} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
			this.m_ItemSize			= this.m_Grid.cellHeight;
		}
		// When no scroll item size is set, it defaults to the cell size, making the delta zero. A
		// non-zero delta shortens the scroll end.
		if( this.m_ScrollItemSize == 0.0f ){
			this.m_ScrollItemSize	= this.m_ItemSize;
		}
		this.m_ItemSizeDelta	= this.m_ItemSize - this.m_ScrollItemSize;

		float range = 0.0f;
		if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
			this.m_PrevPosition		= this.m_InitialPosition;
			this.m_ClipRange		= SystemFunction.GetDraggableCameraClipWidth( this.m_ScrollCamera );
			this.m_ClipRangeLimit	= this.m_ClipRange;
			range					= this.m_ClipRange + this.m_ItemSize * (this.m_ScrollInAidItemNum<<1);
			this.m_ScrollStart		= this.m_InitialPosition;
			// Example with cell 100, 20 items, clip 400, start 0 and delta 0: the end is 2000 -
			// 400 = 1600. Max keeps the end at or past the start when the content is shorter than
			// the clip.
			this.m_ScrollEnd		= Mathf.Max( this.m_ScrollItemNum * this.m_ItemSize - this.m_ClipRange + this.m_InitialPosition - this.m_ItemSizeDelta, this.m_ScrollStart );
			// These are the recycle thresholds, offset by half the aid margin. With 2 aid items
			// the margin is 400 and half of it is 200, so first = 200 - 100 = 100 and last = 2000
			// - 400 - 200 + 100 = 1500.
			this.m_ScrollStartFirst = (range - this.m_ClipRange) * 0.5f - this.m_ItemSize + this.m_InitialPosition;
			this.m_ScrollStartLast	= this.m_ItemNum * this.m_ItemSize - this.m_ClipRange - (range - this.m_ClipRange) * 0.5f + this.m_ItemSize + this.m_InitialPosition;
			float scroll;
			if( keep_last_position == true ){
				scroll				= this.m_ScrollCamera.transform.localPosition.x;
				// Inverts the formula below to recover the focused index from the camera's current
				// x. Example: x = 250 gives (250 + 200 - 50) / 100 = 4.
				focus_index			= Mathf.RoundToInt( (scroll - this.m_InitialPosition + this.m_ClipRange / 2 - this.m_ItemSize / 2) / this.m_ItemSize );
			} else {
				// This is the camera x that puts the focus item in the middle of the clip. Focus 4
				// gives 400 - 200 + 50 = 250.
				scroll				= focus_index * this.m_ItemSize - this.m_ClipRange / 2 + this.m_ItemSize / 2 + this.m_InitialPosition;
			}
			// Outside the bounds the window snaps to an end. Only when items are not centred is
			// the camera clamped as well, so a centred child may sit past the bounds.
			if( scroll < this.m_ScrollStart ){
				this.m_StartIndex	= 0;
				if( this.m_CenterOnChild == false ){
					scroll			= this.m_ScrollStart;
				}
			} else if( scroll > this.m_ScrollEnd ){
				this.m_StartIndex	= this.m_ItemNum - this.m_ScrollInItemMax;
				if( this.m_StartIndex < 0 ){
					this.m_StartIndex	= 0;
				}
				if( this.m_CenterOnChild == false ){
					scroll			= this.m_ScrollEnd;
				}
			} else {
				// Centres the window on the focus, then keeps it inside [0, ItemNum - window].
				// Focus 10 with a window of 9 gives 6, and 6 + 9 = 15 fits 20 items.
				this.m_StartIndex	= focus_index - (this.m_ScrollInItemMax / 2);
				if( this.m_StartIndex + this.m_ScrollInItemMax > this.m_ItemNum ){
					this.m_StartIndex	= this.m_ItemNum - this.m_ScrollInItemMax;
				}
				if( this.m_StartIndex < 0 ){
					this.m_StartIndex	= 0;
				}
			}
			this.m_PrevPosition	= scroll;
			Vector3 pos			= this.m_ScrollCamera.transform.localPosition;
			pos.x				= this.m_PrevPosition;
			this.m_ScrollCamera.transform.localPosition	= pos;
		} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
			this.m_PrevPosition		= this.m_InitialPosition;
			this.m_ClipRange		= SystemFunction.GetDraggableCameraClipHeight( this.m_ScrollCamera );
			this.m_ClipRangeLimit	= this.m_ClipRange;
			range					= this.m_ClipRange + this.m_ItemSize * (this.m_ScrollInAidItemNum<<1);
			this.m_ScrollStart		= this.m_InitialPosition;
			// The vertical case mirrors the horizontal one with y negated, because the list grows
			// downward. So the end is below the start and Min is used.
			this.m_ScrollEnd		= Mathf.Min( -(this.m_ScrollItemNum * this.m_ItemSize) + this.m_ClipRange + this.m_InitialPosition + this.m_ItemSizeDelta, this.m_ScrollStart );
			this.m_ScrollStartFirst = -(range - this.m_ClipRange) * 0.5f + this.m_ItemSize + this.m_InitialPosition;
			this.m_ScrollStartLast	= -(this.m_ItemNum * this.m_ItemSize) + this.m_ClipRange + (range - this.m_ClipRange) * 0.5f - this.m_ItemSize + this.m_InitialPosition;
			float scroll;
			if( keep_last_position == true ){
				scroll				= this.m_ScrollCamera.transform.localPosition.y;
				// Inverts the vertical centring formula below, in the same way as the horizontal
				// case.
				focus_index			= Mathf.RoundToInt( -(scroll - this.m_InitialPosition - this.m_ClipRange / 2 + this.m_ItemSize / 2) / this.m_ItemSize );
			} else {
				scroll				= -(focus_index * this.m_ItemSize) + this.m_ClipRange / 2 - this.m_ItemSize / 2 + this.m_InitialPosition;
			}
			// Comparisons are reversed here: a higher y lies before the start, and a lower y lies
			// past the end.
			if( scroll > this.m_ScrollStart ){
				this.m_StartIndex	= 0;
				if( this.m_CenterOnChild == false ){
					scroll			= this.m_ScrollStart;
				}
			} else if( scroll < this.m_ScrollEnd ){
				this.m_StartIndex	= this.m_ItemNum - this.m_ScrollInItemMax;
				if( this.m_StartIndex < 0 ){
					this.m_StartIndex	= 0;
				}
				if( this.m_CenterOnChild == false ){
					scroll			= this.m_ScrollEnd;
				}
			} else {
				this.m_StartIndex	= focus_index - (this.m_ScrollInItemMax / 2);
				if( this.m_StartIndex + this.m_ScrollInItemMax > this.m_ItemNum ){
					this.m_StartIndex	= this.m_ItemNum - this.m_ScrollInItemMax;
				}
				if( this.m_StartIndex < 0 ){
					this.m_StartIndex	= 0;
				}
			}
			this.m_PrevPosition	= scroll;
			Vector3 pos			= this.m_ScrollCamera.transform.localPosition;
			pos.y				= this.m_PrevPosition;
			this.m_ScrollCamera.GetComponent<UIDraggableCamera>().Press( true );
			this.m_ScrollCamera.transform.localPosition	= pos;
		}
		if( this.m_ScrollItemSize == 0.0f ){
			this.m_ScrollItemSize	= this.m_ItemSize;
		}
		this.m_ItemSizeDelta	= this.m_ItemSize - this.m_ScrollItemSize;

		// Sizes the scrollbar and the scroll sign from the bounds just computed.
		this.InitScrollbar();	// ドラッグ中もサイズ変更
		this.InitScrollSign();

		// アイテム数が少ないとき非アクティブにする
		if( this.m_ItemNum <= this.m_ScrollInItemNum && this.m_CenterOnChild == false && force_scroll == false ){
			this.m_ScrollCamera.GetComponent<UIDraggableCamera>().scale	= Vector2.zero;
		}

		// Background load builds one item per call; otherwise the whole window is built in one
		// call.
		if( this.m_BackgroundLoad == true ){
			this.m_Proc.Func = this.LoadItem;
		} else {
			this.m_Proc.Func = this.LoadAll;
		}
	}
/**
 * @brief	削除
 */
	public	void ClearItem()
	{
		// Resets the counters and destroys the children from last to first so that the index loop
		// stays valid. A null Func stops both loading and recycling until the next StartLoad.
		this.m_ItemNum		= 0;
		this.m_LoadIndex	= 0;
		for(int i = this.m_ParentTransform.childCount-1; i >= 0; i--){
			Transform child	= this.m_ParentTransform.GetChild( i );
			UnityEngine.Object.Destroy( child.gameObject );
		}
		this.m_StartScrollbar	= false;
		this.m_Proc.Func	= null;
	}
/**
 * @brief	まとめてロード
 */
	private	void	LoadAll()
	{
		// Builds the window from m_StartIndex, stopping early at the last item. Each object is
		// named with its zero-padded index, which is how Process finds it.
		for(int i = this.m_StartIndex; i < this.m_StartIndex + this.m_ScrollInItemMax; i++){
			if( i >= this.m_ItemNum ){
				break;
			}

			GameObject item = null;
			if( this.m_ItemPrefab != null ){
				item = SystemFunction.Instantiate( this.m_ItemPrefab, this.m_ParentTransform, string.Format("{0:D4}",i) );
			} else if( string.IsNullOrEmpty( this.m_ItemPath ) == false ){
				item = SystemFunction.Instantiate( this.m_ItemPath, this.m_ParentTransform, string.Format("{0:D4}",i) );
			}
			if( item != null ){
				UIDragCamera uidrag	= item.GetComponent<UIDragCamera>();
				if( uidrag != null ){
					uidrag.draggableCamera	= this.m_ScrollCamera.GetComponent<UIDraggableCamera>();
				}
				if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
					Vector3 pos	= item.transform.localPosition;
					pos.x		= this.m_ItemSize * i + this.m_InitialPosition;
					item.transform.localPosition	= pos;
				} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
					Vector3 pos	= item.transform.localPosition;
					pos.y		= -(this.m_ItemSize * i) + this.m_InitialPosition;
					item.transform.localPosition	= pos;
				}
			}
			// The delegate is told the same index as both old and new, even when no object was
			// made.
			if( m_ReplaceDelegate != null ){
				m_ReplaceDelegate( i, i, item );
			}

			// Tracks the highest index now in the window, which Process uses as its recycle
			// anchor.
			this.m_EndOfIndex	= i;
		}

		if( this.onLoadedItem != null ){
			this.onLoadedItem();
		}

		// From here on the window is only recycled, never rebuilt.
		this.m_Proc.Func	= this.Process;
	}
/**
 * @brief	アイテムをロード
 */
	private	void	LoadItem()
	{
		// Builds one item per call at m_StartIndex + m_LoadIndex. Once the window or the item
		// count is used up, it fires onLoadedItem and switches to Process.
		int index	= this.m_StartIndex + this.m_LoadIndex;
		if( index < this.m_StartIndex + this.m_ScrollInItemMax && index < this.m_ItemNum ){
			GameObject item = null;
			if( this.m_ItemPrefab != null ){
				item = SystemFunction.Instantiate( this.m_ItemPrefab, this.m_ParentTransform, string.Format("{0:D4}",index) );
			} else if( string.IsNullOrEmpty( this.m_ItemPath ) == false ){
				item = SystemFunction.Instantiate( this.m_ItemPath, this.m_ParentTransform, string.Format("{0:D4}",index) );
			}
			if( item != null ){
				UIDragCamera uidrag	= item.GetComponent<UIDragCamera>();
				if( uidrag != null ){
					uidrag.draggableCamera	= this.m_ScrollCamera.GetComponent<UIDraggableCamera>();
				}
				if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
					Vector3 pos	= item.transform.localPosition;
					pos.x		= this.m_ItemSize * index + this.m_InitialPosition;
					item.transform.localPosition	= pos;
				} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
					Vector3 pos	= item.transform.localPosition;
					pos.y		= -(this.m_ItemSize * index) + this.m_InitialPosition;
					item.transform.localPosition	= pos;
				}
			}
			if( m_ReplaceDelegate != null ){
				m_ReplaceDelegate( index, index, item );
			}

			this.m_EndOfIndex	= index;

			this.m_LoadIndex++;
		} else {
			if( this.onLoadedItem != null ){
				this.onLoadedItem();
			}

			this.m_Proc.Func	= this.Process;
		}
	}
/**
 * @brief	処理
 */
	private	void	Process()
	{
		// For any other arrangement the position stays at the previous one, so the delta is zero
		// and nothing is recycled.
		this.m_Position	= this.m_PrevPosition;
		if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
			this.m_Position = this.m_ScrollCamera.transform.localPosition.x;

			// Recycling is needed only when there are more items than the window holds.
			if( this.m_ItemNum > this.m_ScrollInItemMax ){
				float scroll = this.m_Position - this.m_PrevPosition;
				if( scroll > 0.0f ){
					if( this.m_EndOfIndex < (this.m_ItemNum - 1) ){
						// add_num counts whole cells past ScrollStartFirst. Example: first 100, x
						// 350, cell 100 gives 2. With EndOfIndex 8 and window 9, top = 0 and end =
						// 2, so items 0 and 1 become 9 and 10, each moved +900.
						int add_num	= Mathf.FloorToInt( (this.m_Position - this.m_ScrollStartFirst) / this.m_ItemSize );
						int top		= this.m_EndOfIndex - (this.m_ScrollInItemMax - 1);
						int end		= top + ((add_num + (this.m_ScrollInItemMax - 1)) - this.m_EndOfIndex);
						if( end > this.m_ItemNum - this.m_ScrollInItemMax ){
							end	= this.m_ItemNum - this.m_ScrollInItemMax;
						}
						for(int i = top; i < end; i++){
							Transform trans	= this.m_ParentTransform.FindChild( string.Format("{0:D4}",i) );
							// Advanced even when a child is missing, so the window end stays in
							// step with the loop.
							this.m_EndOfIndex++;
							if( trans == null ){
								continue;
							}
							GameObject obj	= trans.gameObject;
							obj.name		= string.Format("{0:D4}",i + this.m_ScrollInItemMax );
							Vector3 pos	= obj.transform.localPosition;
							pos.x		+= this.m_ItemSize * this.m_ScrollInItemMax;
							obj.transform.localPosition	= pos;

							if( m_ReplaceDelegate != null ){
								m_ReplaceDelegate( i, i + this.m_ScrollInItemMax, obj );
							}
						}
					}
				} else if( scroll < 0.0f ){
						if( this.m_EndOfIndex > (this.m_ScrollInItemMax - 1) ){
						// Mirrors the forward case. Example: last 1500 and x 1250 give sub_num 2
						// and end 17, so items 19 and 18 become 10 and 9, each moved -900. The
						// lower bound keeps the window start at or above 0.
						int sub_num	= Mathf.FloorToInt( (this.m_ScrollStartLast - this.m_Position) / this.m_ItemSize );
						int top		= this.m_EndOfIndex;
						int end		= this.m_ItemNum - 1 - sub_num;
						if( end < this.m_ScrollInItemMax - 1 ){
							end	= this.m_ScrollInItemMax - 1;
						}
						for(int i = top; i > end; i--){
							Transform trans	= this.m_ParentTransform.FindChild( string.Format("{0:D4}",i) );
							this.m_EndOfIndex--;
							if( trans == null ){
								continue;
							}
							GameObject obj	= trans.gameObject;
							obj.name		= string.Format("{0:D4}",i - this.m_ScrollInItemMax );
							Vector3 pos	= obj.transform.localPosition;
							pos.x		-= this.m_ItemSize * this.m_ScrollInItemMax;
							obj.transform.localPosition	= pos;

							if( m_ReplaceDelegate != null ){
								m_ReplaceDelegate( i, i - this.m_ScrollInItemMax, obj );
							}
						}
					}
				}
			}
		} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
			this.m_Position = this.m_ScrollCamera.transform.localPosition.y;

			if( this.m_ItemNum > this.m_ScrollInItemMax ){
				float scroll = this.m_Position - this.m_PrevPosition;
				// A falling y means the camera is moving toward later items.
				if( scroll < 0.0f ){
					if( this.m_EndOfIndex < (this.m_ItemNum - 1) ){
						int add_num	= Mathf.FloorToInt( (this.m_ScrollStartFirst - this.m_Position) / this.m_ItemSize );
						int top		= this.m_EndOfIndex - (this.m_ScrollInItemMax - 1);
						int end		= top + ((add_num + (this.m_ScrollInItemMax - 1)) - this.m_EndOfIndex);
						if( end > this.m_ItemNum - this.m_ScrollInItemMax ){
							end	= this.m_ItemNum - this.m_ScrollInItemMax;
						}
						for(int i = top; i < end; i++){
							Transform trans	= this.m_ParentTransform.FindChild( string.Format("{0:D4}",i) );
							this.m_EndOfIndex++;
							if( trans == null ){
								continue;
							}
							GameObject obj	= trans.gameObject;
							obj.name		= string.Format("{0:D4}",i + this.m_ScrollInItemMax );
							Vector3 pos	= obj.transform.localPosition;
							pos.y		-= this.m_ItemSize * this.m_ScrollInItemMax;
							obj.transform.localPosition	= pos;

							if( m_ReplaceDelegate != null ){
								m_ReplaceDelegate( i, i + this.m_ScrollInItemMax, obj );
							}
						}
					}
				} else if( scroll > 0.0f ){
						if( this.m_EndOfIndex > (this.m_ScrollInItemMax - 1) ){
						int sub_num	= Mathf.FloorToInt( (this.m_Position - this.m_ScrollStartLast) / this.m_ItemSize );
						int top		= this.m_EndOfIndex;
						int end		= this.m_ItemNum - 1 - sub_num;
						if( end < this.m_ScrollInItemMax - 1 ){
							end	= this.m_ScrollInItemMax - 1;
						}
						for(int i = top; i > end; i--){
							Transform trans	= this.m_ParentTransform.FindChild( string.Format("{0:D4}",i) );
							this.m_EndOfIndex--;
							if( trans == null ){
								continue;
							}
							GameObject obj	= trans.gameObject;
							obj.name		= string.Format("{0:D4}",i - this.m_ScrollInItemMax );
							Vector3 pos	= obj.transform.localPosition;
							pos.y		+= this.m_ItemSize * this.m_ScrollInItemMax;
							obj.transform.localPosition	= pos;

							if( m_ReplaceDelegate != null ){
								m_ReplaceDelegate( i, i - this.m_ScrollInItemMax, obj );
							}
						}
					}
				}
			}
		}
		// Saved so that the next call can measure its own movement.
		this.m_PrevPosition	= this.m_Position;

		// Edges are flagged with a 2-unit tolerance after rounding. Both flags can be set at once
		// when the bounds are close together.
		this.m_Edge	= ScrollEdge.None;
		if( this.m_Grid.arrangement == UIGrid.Arrangement.Horizontal ){
			if( Mathf.RoundToInt(this.m_Position - 2.0f) <= Mathf.RoundToInt(this.m_ScrollStart) ){
				this.m_Edge	|= ScrollEdge.Start;
			}
			if( Mathf.RoundToInt(this.m_Position + 2.0f) >= Mathf.RoundToInt(this.m_ScrollEnd) ){
				this.m_Edge	|= ScrollEdge.End;
			}
		} else if( this.m_Grid.arrangement == UIGrid.Arrangement.Vertical ){
			if( Mathf.RoundToInt(this.m_Position + 2.0f) >= Mathf.RoundToInt(this.m_ScrollStart) ){
				this.m_Edge	|= ScrollEdge.Start;
			}
			if( Mathf.RoundToInt(this.m_Position - 2.0f) <= Mathf.RoundToInt(this.m_ScrollEnd) ){
				this.m_Edge	|= ScrollEdge.End;
			}
		}
	}
}
