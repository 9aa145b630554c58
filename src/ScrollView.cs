/*
 * Pages through content one screen at a time by keeping a ring of three page slots for the
 * previous, current and next pages. Each slot's container sits at offset times its page index, and
 * the root container moves to minus that amount to bring a page into view. An IController supplies
 * the page count, whether a move is allowed, one-time slot setup, content loading (synchronous or
 * as a coroutine) and activation. Setup or SetupWithoutStart must run before Restart, which fills
 * the ring around startIndex; moving rotates the ring and preloads the page beyond the new one.
 */
using UnityEngine;

public class ScrollView : MonoBehaviour
{
	/// <summary>
	/// Ring size; CorrectIndex wraps slot numbers by this value.
	/// </summary>
	private const int maxPageInfo = 3;

	public enum Orientation
	{
		Horizontal,
		Vertical
	}

	public delegate void UpdateDelegate(int now);

	public interface IController
	{
		int MaxPage { get; }

		bool AllowMovePage(int index);
		void SetupPage(int index, Transform container);
		System.Collections.IEnumerator UpdatePageAsync(int index, Transform container);
		bool UpdatePage(int index, Transform container);
		void ActivatePage(int index, Transform container);
	}
	
	/// <summary>
	/// Start sets the view up on its own only when this is assigned before Start runs.
	/// </summary>
	public IController controller;

	public float duration = 0.5f;

	public bool hideInInactive = true;
	
	public Transform container;

	public Orientation orientation = Orientation.Horizontal;

	/// <summary>
	/// Page spacing: x is used for horizontal layouts, and y for vertical layouts, where later
	/// pages are placed below.
	/// </summary>
	public Vector2 size;

	private Transform subContainer;

	private Vector3 offset;
	
	/// <summary>
	/// PageInfo is a struct, so slots are changed through the array index; a copy in a local would
	/// leave the array unchanged.
	/// </summary>
	private PageInfo[] pageList = new PageInfo[maxPageInfo];
	
	/// <summary>
	/// Slot holding the current page. Restart sets it to 1, so the neighbouring slots start as 0
	/// and 2.
	/// </summary>
	private int nowId;
	
	private int startIndex;
	
	private bool isStarted;

	private bool isMoving;

	public int NowIndex {
		get {
			// Gives -1 while the current slot holds no page, as after Awake or before Restart.
			return pageList != null ? pageList[nowId].index : -1;
		}
	}

	public Transform NowContainer
	{
		get {
			return pageList != null ? pageList[nowId].container : null;
		}
	}

	public bool IsStarted {
		get {
			return isStarted;
		}
	}

	public bool IsMoving {
		get {
			return isMoving;
		}
	}

	protected virtual void Awake()
	{
		for (int i = 0; i < pageList.Length; i++)
		{
			pageList[i].index = -1;
			pageList[i].container = null;
			pageList[i].coroutine = null;
		}
	}

	protected virtual void Start()
	{
		// If SetupWithoutStart already built the sub-container, only Restart is needed. Otherwise
		// a controller assigned straight to the field gets a full Setup with the stored startIndex
		// and container.
		if (!isStarted && controller != null)
		{
			if (subContainer != null)
				Restart();
			else
				Setup(controller, container, startIndex);
		}
	}
	
	public void Setup(IController controller, Transform container = null, int startIndex = 0)
	{
		SetupWithoutStart(controller, container, startIndex);
		Restart();
	}

	public void SetupWithoutStart(IController controller, Transform container = null, int startIndex = 0)
	{
		this.controller = controller;
		this.startIndex = startIndex;
		
		if (container != null)
		{
			this.container = container;
		}
		// A root container is made only when none was passed and none was assigned before.
		if (this.container == null)
		{
			GameObject go = new GameObject();
			go.name = "_root_container";
			this.container = go.transform;
			this.container.parent = this.transform;
			this.container.localPosition = Vector3.zero;
			this.container.localScale = Vector3.one;
		}
		if (this.container != null)
		{
			GameObject go = new GameObject();
			go.name = "_sub_container";
			this.subContainer = go.transform;
			this.subContainer.parent = this.container;
			this.subContainer.localPosition = Vector3.zero;
			this.subContainer.localScale = Vector3.one;
		}
		
		// For example, size (640, 960) gives offset (640, 0, 0) when horizontal and (0, -960, 0)
		// when vertical. The offset is computed only here, so later changes to size or orientation
		// take effect only after this runs again.
		offset.x = orientation == Orientation.Horizontal ? size.x : 0.0f;
		offset.y = orientation == Orientation.Vertical ? -size.y : 0.0f;
		offset.z = 0.0f;
		
		SetupSelf();
	}
	
	public void Restart()
	{
		// Forgetting each slot's index makes UpdatePage reload every slot; containers are kept,
		// and they are hidden when hideInInactive is set.
		for (int i = 0; i < pageList.Length; i++)
		{
			pageList[i].index = -1;
			if (hideInInactive && pageList[i].container != null)
				pageList[i].container.gameObject.SetActive(false);
		}

		// For example, startIndex 2 with MaxPage 5 puts page 2 in slot 1, page 1 in slot 0 and
		// page 3 in slot 2, then moves the container to -2 times offset so page 2 is in view. On
		// the first or last page, the missing neighbour's slot keeps index -1.
		int index = startIndex;
		// Uses controller and container directly, so it needs a prior Setup or SetupWithoutStart.
		int max = controller.MaxPage;
		nowId = 1;
		UpdatePage(nowId, index);
		ActivatePage(nowId, true);
		if (index - 1 >= 0)
			UpdatePage(CorrectIndex(nowId, -1), index - 1);
		if (index + 1 < max)
			UpdatePage(CorrectIndex(nowId, 1), index + 1);
		container.transform.localPosition = -(offset * (float) index);

		isStarted = true;
	}

	public void PurgeCache(bool isTween = true)
	{
		int index = NowIndex;
		int max = controller.MaxPage;
		// Clamps the page when MaxPage has shrunk, e.g. index 7 with MaxPage 5 reloads around page
		// 4 and then scrolls there; MaxPage 0 gives page 0.
		int page = max > 0 ? Mathf.Min(index, max - 1) : 0;

		for (int i = 0; i < pageList.Length; i++)
		{
			pageList[i].index = -1;
		}
		UpdatePage(nowId, page);
		ActivatePage(nowId, true);
		if (page - 1 >= 0)
			UpdatePage(CorrectIndex(nowId, -1), page - 1);
		if (page + 1 < max)
			UpdatePage(CorrectIndex(nowId, 1), page + 1);

		if (index != page)
		{
			if (isTween)
			{
				isMoving = true;
				TweenPosition tween = TweenPosition.Begin(container.gameObject, duration, -(offset * (float) page));
				tween.method = UITweener.Method.EaseOut;
				tween.onFinished = (tweener) => {
					isMoving = false;
				};
			}
			else
			{
				container.transform.localPosition = -(offset * (float) page);
			}
		}
	}

	public void MovePage(float delta)
	{
	}
	
	public void MovePrevPage(bool isTween = true)
	{
		// Ignored while the current slot still has an asynchronous load running or a tween is
		// moving the container.
		if (pageList != null && pageList[nowId].coroutine == null && !isMoving)
		{
			int nowIndex = pageList[nowId].index;
			if (nowIndex != -1 && (nowIndex - 1 >= 0 && controller.AllowMovePage(nowIndex - 1)))
			{
				// The slot being left is hidden by TransitionPage when the move ends. After the
				// ring turns, the slot one step behind is the one that held the old next page, so
				// it is reused to preload the page two before the start.
				int backId = nowId;
				nowId = CorrectIndex(nowId, -1);
				UpdatePage(nowId, nowIndex - 1);
				ActivatePage(nowId, true);
				TransitionPage(backId, nowId, isTween);
				
				if (nowIndex - 2 >= 0 && controller.AllowMovePage(nowIndex - 2))
					UpdatePage(CorrectIndex(nowId, -1), nowIndex - 2);
			}
		}
	}

	public void MoveNextPage(bool isTween = true)
	{
		if (pageList != null && pageList[nowId].coroutine == null && !isMoving)
		{
			int nowIndex = pageList[nowId].index;
			if (nowIndex != -1 && (nowIndex + 1 < controller.MaxPage && controller.AllowMovePage(nowIndex + 1)))
			{
				int backId = nowId;
				// Mirror of MovePrevPage: the slot that held the old previous page is reused to
				// preload the page two ahead, if MaxPage and AllowMovePage let it.
				nowId = CorrectIndex(nowId, 1);
				UpdatePage(nowId, nowIndex + 1);
				ActivatePage(nowId, true);
				TransitionPage(backId, nowId, isTween);
				
				if (nowIndex + 2 < controller.MaxPage && controller.AllowMovePage(nowIndex + 2))
					UpdatePage(CorrectIndex(nowId, 1), nowIndex + 2);
			}
		}
	}
	
	protected virtual void SetupSelf()
	{
	}
	
	/// <summary>
	/// Wraps a slot number around the ring, e.g. (0, -1) gives 2 and (2, 1) gives 0. Adding
	/// maxPageInfo keeps the left side of % non-negative for a diff of -1.
	/// </summary>
	private int CorrectIndex(int index, int diff)
	{
		return (index + diff + maxPageInfo) % maxPageInfo;
	}

	private void TransitionPage(int srcId, int dstId, bool isTween)
	{
		if (isTween)
		{
			isMoving = true;
			// Moving the container to minus the destination's offset brings that page, placed at
			// plus offset times its index, to the origin.
			TweenPosition tweenPosition = TweenPosition.Begin(container.gameObject, duration, -(offset * (float)pageList[dstId].index));
			tweenPosition.method = UITweener.Method.EaseOut;
			tweenPosition.onFinished = (tweener) => {
				// The old page is hidden only after the tween ends, so both pages stay visible
				// while sliding.
				ActivatePage(srcId, false);
				isMoving = false;
			};
		}
		else
		{
			container.transform.localPosition = -(offset * (float)pageList[dstId].index);
			ActivatePage(srcId, false);
		}
	}
	
	private void ActivatePage(int pageId, bool tf)
	{
		// A slot with index -1 holds no page and is skipped.
		if (pageList[pageId].index != -1)
		{
			if (hideInInactive)
				pageList[pageId].container.gameObject.SetActive(tf);
			if (tf)
				controller.ActivatePage(pageList[pageId].index, pageList[pageId].container);
		}
	}
	
	private void BuildPage(int pageId, int index)
	{
		GameObject go = new GameObject();
		go.name = "_page" + pageId + "_container";
		Transform t = go.transform;
		t.parent = this.subContainer;
		t.localPosition = Vector3.zero;
		t.localScale = Vector3.one;
		if (hideInInactive)
			go.SetActive(false);
		// SetupPage runs once per slot, when its container is first made; later page changes in
		// that slot only go through the update calls.
		controller.SetupPage(index, t);
		pageList[pageId].container = t;
	}

	private void UpdatePage(int pageId, int index)
	{
		// A slot already showing this index is left as it is. Otherwise the page is repositioned
		// and the synchronous UpdatePage is tried. If that returns false, or a load is still
		// running in this slot, the coroutine path is queued.
		if (pageList[pageId].index != index)
		{
			if (pageList[pageId].container == null)
				BuildPage(pageId, index);
			pageList[pageId].index = index;
			pageList[pageId].container.transform.localPosition = offset * (float)index;
			if (pageList[pageId].coroutine == null && controller.UpdatePage(index, pageList[pageId].container))
				return;
			StartCoroutine(UpdatePageAsync(pageId, index));
		}
	}

	private System.Collections.IEnumerator UpdatePageAsync(int pageId, int index)
	{
		// Waits while an earlier load in the same slot is still running, so a slot tracks one
		// controller load at a time.
		while (pageList[pageId].coroutine != null)
			yield return null;
		pageList[pageId].coroutine = StartCoroutine(controller.UpdatePageAsync(index, pageList[pageId].container));
		yield return pageList[pageId].coroutine;
		// Clearing the handle lets MovePrevPage, MoveNextPage and queued loads for this slot go
		// ahead.
		pageList[pageId].coroutine = null;
	}
	
	private struct PageInfo
	{
		public int index;
		
		public Transform container;

		public Coroutine coroutine;
	}
}
