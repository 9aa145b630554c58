/*
 * Pages through a numbered list using three reusable page containers kept in a ring: the current
 * one plus the previous and next. Setup prepares the root container and the step offset, then
 * Restart fills the ring around a start page. A move shifts the ring index, loads the page
 * entering on the far side, lays containers out around the old page and slides the root so the new
 * page is centred. Page content comes from the caller's delegates, either synchronously or as
 * coroutines.
 */
using System.Collections;
using UnityEngine;

public class PageView : MonoBehaviour {
	public delegate void SetupPageDelegate( int page, Transform container );
	public delegate bool UpdatePageDelegate( int page, Transform container );
	public delegate IEnumerator UpdatePageAsyncDelegate( int page, Transform container );
	public delegate void ActivatePageDelegate( int page, Transform container );
	public delegate void DeactivatePageDelegate( int page, Transform container );

	/// <summary>
	/// Ring size. The modulo arithmetic and RearrangeContainer's half-width both depend on this
	/// value.
	/// </summary>
	private static readonly int maxPageInfo = 3;

	public SetupPageDelegate onSetupPage;
	public UpdatePageDelegate onUpdatePage;
	public UpdatePageAsyncDelegate onUpdatePageAsync;
	public ActivatePageDelegate onActivatePage;
	public DeactivatePageDelegate onDeactivatePage;

	[SerializeField]
	protected float duration = 0.5f;
	[SerializeField]
	protected bool hideInInactive = true;

	[SerializeField]
	protected Transform container;
	[SerializeField]
	protected Vector2 pageSize;
	[SerializeField]
	protected Orientation orientation;
	[SerializeField]
	protected bool isLoopable; 

	/// <summary>
	/// Slots are changed in place through the array index. This works because array elements of a
	/// struct type are variables, not copies.
	/// </summary>
	protected PageInfo[] pageList = new PageInfo[maxPageInfo];
	protected Vector3 offset;
	protected int maxPage;
	/// <summary>
	/// Ring slot of the visible page. Setup puts it at 1, the middle slot.
	/// </summary>
	protected int nowId;
	protected bool isStarted;
	protected bool isMoving;

	public int MaxPage {
		get { return maxPage; }
	}

	public int NowPage {
		get {
			int nowPage = pageList[nowId].page;
			// An empty slot holds -1, which is reported here as page 0.
			return nowPage < 0 ? 0 : nowPage;
		}
	}

	public Transform RootContainer {
		get { return container; }
	}

	public Transform NowContainer {
		get { return pageList[nowId].container; }
	}

	public bool IsStarted {
		get { return isStarted; }
	}

	public bool IsMoving {
		get { return isMoving; }
	}

	public bool IsUpdating {
		get { return pageList[nowId].coroutine != null; }
	}

	public Orientation PageOrientation {
		get { return orientation; }
	}

	private void Awake() {
		for( int i = 0; i < pageList.Length; ++i ) {
			pageList[i].page = -1;
			pageList[i].container = null;
			pageList[i].coroutine = null;
		}
	}

	public void Setup( Transform container = null ) {
		if( container != null ) {
			this.container = container;
		}
		if( this.container == null ) {
			GameObject go = new GameObject();
			go.name = "_root_container";
			go.layer = gameObject.layer;
			this.container = go.transform;
			this.container.parent = transform;
			this.container.localPosition = Vector3.zero;
			this.container.localScale = Vector3.one;
		}
		// One page step: rightward for a horizontal layout, downward (negative y) for a vertical
		// one.
		offset.x = orientation == Orientation.Horizontal ? pageSize.x : 0f;
		offset.y = orientation == Orientation.Vertical ? -pageSize.y : 0f;
		offset.z = 0f;
		nowId = 1;
	}

	/// <summary>
	/// Restart page.
	/// </summary>
	/// <param name="maxPage">By page view list number</param>
	/// <param name="startPage">By the initial display page number</param>
	public void Restart( int maxPage, int startPage = 0 ) {
		StartCoroutine( RestartWaitMoving( maxPage, startPage ) );
	}

	/// <summary>
	/// Moves the previous page.
	/// </summary>
	/// <param name="isTween">Do animation after switching</param>
	public void MovePrevPage( bool isTween = true ) {
		// Moves are refused while a tween runs or while the current slot is still loading.
		if( pageList[nowId].coroutine == null && !isMoving ) {
			int nowPage = pageList[nowId].page;
			if( nowPage != -1 ) {
				// Since && binds tighter than ||, moving back is allowed when looping over more
				// than one page, or when not at page 0. Looping from page 0 of 5 lands on
				// (0+5-1)%5 = 4.
				if( maxPage > 1 && isLoopable || nowPage - 1 >= 0 ) {
					int prevId = nowId;
					nowId = (nowId + maxPageInfo - 1) % maxPageInfo;
					nowPage = (nowPage + maxPage - 1) % maxPage;
					UpdatePage( nowId, nowPage );
					ActivatePage( nowId, true );
					// The same test, applied to the new page, decides whether its own previous
					// page is loaded into the slot ahead of it.
					if( maxPage > 1 && isLoopable || nowPage - 1 >= 0 ) {
						int preId = (nowId + maxPageInfo - 1) % maxPageInfo;
						nowPage = (nowPage + maxPage - 1) % maxPage;
						UpdatePage( preId, nowPage );
					}
					// Lays containers out around the old slot with the root at zero. The visible
					// page therefore does not jump before the transition slides the root.
					RearrangeContainer( prevId );
					TransitionPage( prevId, nowId, isTween );
				}
			}
		}
	}

	/// <summary>
	/// Moves the next page.
	/// </summary>
	/// <param name="isTween">Do animation after switching</param>
	public void MoveNextPage( bool isTween = true ) {
		if( pageList[nowId].coroutine == null && !isMoving ) {
			int nowPage = pageList[nowId].page;
			if( nowPage != -1 ) {
				// Forward counterpart: allowed when looping over more than one page, or when
				// page+1 is still below maxPage.
				if( maxPage > 1 && isLoopable || nowPage + 1 < maxPage ) {
					int prevId = nowId;
					nowId = (nowId + 1) % maxPageInfo;
					nowPage = (nowPage + 1) % maxPage;
					UpdatePage( nowId, nowPage );
					ActivatePage( nowId, true );
					if( maxPage > 1 && isLoopable || nowPage + 1 < maxPage ) {
						int nextId = (nowId + 1) % maxPageInfo;
						nowPage = (nowPage + 1) % maxPage;
						UpdatePage( nextId, nowPage );
					}
					RearrangeContainer( prevId );
					TransitionPage( prevId, nowId, isTween );
				}
			}
		}
	}

	private IEnumerator RestartWaitMoving( int maxPage, int startPage ) {
		while( isMoving ) {
			yield return null;
		}
		// Clamps the start page: 7 with maxPage 3 becomes 2, and any maxPage of zero or less gives
		// 0.
		startPage = maxPage > 0 ? Mathf.Min( startPage, maxPage - 1 ) : 0;
		this.maxPage = maxPage;
		// Marking every slot empty makes UpdatePage reload each one, even a slot that already held
		// the same page number.
		for( int i = 0; i < pageList.Length; ++i ) {
			pageList[i].page = -1;
		}
		UpdatePage( nowId, startPage );
		ActivatePage( nowId, true );
		if( maxPage > 1 ) {
			if( isLoopable || startPage - 1 >= 0 ) {
				int preId = (nowId + maxPageInfo - 1) % maxPageInfo;
				int prePage = (startPage + maxPage - 1) % maxPage;
				UpdatePage( preId, prePage );
			}
			if( isLoopable || startPage + 1 < maxPage ) {
				int nextId = (nowId + 1) % maxPageInfo;
				int nextPage = (startPage + 1) % maxPage;
				UpdatePage( nextId, nextPage );
			}
		}
		RearrangeContainer( nowId );
		isStarted = true;
	}

	private void RearrangeContainer( int id ) {
		container.localPosition = Vector3.zero;
		if( pageList[id].container != null ) {
			pageList[id].container.localPosition = Vector3.zero;
		}
		// maxPageInfo >> 1 is 1 for three slots, so one container is placed on each side, at plus
		// and minus offset.
		for( int i = 1; i <= maxPageInfo >> 1; ++i ) {
			int nextId = (id + i) % maxPageInfo;
			if( pageList[nextId].container != null ) {
				pageList[nextId].container.localPosition = offset * i;
			}
			int prevId = (id + maxPageInfo - i) % maxPageInfo;
			if( pageList[prevId].container != null ) {
				pageList[prevId].container.localPosition = -offset * i;
			}
		}
	}

	/// <summary>
	/// Container transition between page.
	/// </summary>
	/// <param name="prevId">Previous page Container ID of</param>
	/// <param name="nextId">New page Container ID of</param>
	/// <param name="isTween">Do animation on start of Transition</param>
	private void TransitionPage( int prevId, int nextId, bool isTween ) {
		if( isTween ) {
			isMoving = true;
			// Slides the root to the negative of the new page's position, so that page ends at the
			// origin. prevId is deactivated only when the tween finishes.
			TweenPosition tween = TweenPosition.Begin( container.gameObject, duration, -pageList[nextId].container.localPosition );
			tween.method = UITweener.Method.EaseOut;
			tween.onFinished = delegate( UITweener tweener ) {
				ActivatePage( prevId, false );
				isMoving = false;
			};
		} else {
			container.localPosition = -pageList[nextId].container.localPosition;
			ActivatePage( prevId, false );
		}
	}

	/// <summary>
	/// Appropriately switching of the display of the page.
	/// </summary>
	/// <param name="id">Pages of Container ID</param>
	/// <param name="tf">Whether you want to display the page</param>
	private void ActivatePage( int id, bool tf ) {
		// Slots with no page or no container are skipped, so no callback ever sees an empty slot.
		if( pageList[id].page != -1 && pageList[id].container != null ) {
			if( hideInInactive ) {
				pageList[id].container.gameObject.SetActive( tf );
			}
			if( tf ) {
				if( onActivatePage != null ) {
					onActivatePage( pageList[id].page, pageList[id].container );
				}
			} else {
				if( onDeactivatePage != null ) {
					onDeactivatePage( pageList[id].page, pageList[id].container );
				}
			}
		}
	}

	private void BuildPage( int id, int page ) {
		GameObject go = new GameObject();
		go.name = "_page" + id + "_container";
		go.layer = container.gameObject.layer;
		Transform trans = go.transform;
		trans.parent = container;
		trans.localPosition = Vector3.zero;
		trans.localScale = Vector3.one;

		if( hideInInactive ) {
			go.SetActive( false );
		}

		if( onSetupPage != null ) {
			onSetupPage( page, trans );
		}

		pageList[id].container = trans;
	}

	private void UpdatePage( int id, int page ) {
		if( pageList[id].page != page ) {
			if( pageList[id].container == null ) {
				BuildPage( id, page );
			}
			pageList[id].page = page;
			// The synchronous callback is skipped while the slot already has a load running. A
			// return of true ends the update; false falls through to the asynchronous path.
			if( onUpdatePage != null && pageList[id].coroutine == null ) {
				// 非同期でない場合、ここで帰って早期終了
				if( onUpdatePage( page, pageList[id].container ) ) {
					return;
				}
			}
			// Also reached when no onUpdatePage is set.
			StartCoroutine( UpdatePageAsync( id, page ) );
		}
	}

	private IEnumerator UpdatePageAsync( int id, int page ) {
		// 走っているやつがあったら待つ
		while( pageList[id].coroutine != null ) {
			yield return null;
		}

		// Update関数があれば実行
		if( onUpdatePageAsync != null ) {
			// Storing the handle makes IsUpdating and the move guards treat the slot as busy until
			// the caller's coroutine ends.
			pageList[id].coroutine = StartCoroutine( onUpdatePageAsync( page, pageList[id].container ) );
			yield return pageList[id].coroutine;
		}
		pageList[id].coroutine = null;
	}

	public enum Orientation {
		Horizontal,
		Vertical
	}

	/// <summary>
	/// page is -1 when the slot is empty. coroutine is the running asynchronous load, or null.
	/// </summary>
	protected struct PageInfo {
		public int page;
		public Transform container;
		public Coroutine coroutine;
	}
}
