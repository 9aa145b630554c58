/*
 * Drives a pager bar whose six buttons jump to the first or last page, step by stepPage, or move
 * one page. Every click turns into a target page that OnUpdatePage clamps and passes to
 * onUpdatePage. The view itself never changes nowPage or maxPage; only UpdatePageInfo sets them,
 * so the listener's call to it decides where the next click starts and what the label and buttons
 * show. Setup binds either an NGUIScrollPanel or an NGUIScrollCamera to the scroll bar, and
 * ResetPage reloads items through whichever one is bound.
 */
using System;
using UnityEngine;

public class ScrollPageView : MonoBehaviour
{
	/// <summary>
	/// Receives this view and the clamped target page. While it is null, clicks and Setup raise
	/// nothing.
	/// </summary>
	public Action<ScrollPageView,int> onUpdatePage;

	[SerializeField]
	private UIEventListener toTopPageEvent;
	[SerializeField]
	private UIEventListener toLastPageEvent;
	[SerializeField]
	private UIEventListener toBackPageEvent;
	[SerializeField]
	private UIEventListener toFowardPageEvent;
	[SerializeField]
	private UIEventListener toPrevPageEvent;
	[SerializeField]
	private UIEventListener toNextPageEvent;

	[SerializeField]
	private UILabel dispPage;

	/// <summary>
	/// Number of pages the back and forward buttons jump, read when each click happens.
	/// </summary>
	[SerializeField]
	private int stepPage = 10;

	/// <summary>
	/// Shown in place of the "page/max" text when maxPage is 0 or less.
	/// </summary>
	[SerializeField]
	private string emptyLabel = string.Empty;

	[SerializeField]
	protected UIScrollBar scrollBar;

	[SerializeField]
	protected Transform bottomRight;
	[SerializeField]
	protected Transform topLeft;

	protected NGUIScrollPanel scrollPanel;
	protected NGUIScrollCamera scrollCamera;

	/// <summary>
	/// nowPage is a zero-based index. Both fields are written only in UpdatePageInfo, so until it
	/// is called again, clicks keep stepping from the last reported page.
	/// </summary>
	private int nowPage;
	private int maxPage;

	public int StepPage { get { return stepPage; } set { stepPage = value; } }

	/// <summary>
	/// Cached by setPageButton from each button's own object; any of them may be null, and the
	/// activate setters skip those.
	/// </summary>
	private NGUIWidgetSwitch maskTopEvent;
	private NGUIWidgetSwitch maskPrevEvent;
	private NGUIWidgetSwitch maskBackwordEvent;
	private NGUIWidgetSwitch maskForwardEvent;
	private NGUIWidgetSwitch maskNextEvent;
	private NGUIWidgetSwitch maskEndEvent;

	/// <summary>
	/// Write-only: shows or hides the switches of the top, previous and back buttons.
	/// </summary>
	public bool BackButtonActivate { set {
		if (maskTopEvent != null)
			maskTopEvent.SetActive(value);
		if (maskPrevEvent != null)
			maskPrevEvent.SetActive(value);
		if (maskBackwordEvent != null)
			maskBackwordEvent.SetActive(value);
	}}

	public bool ForwardButtonActivate { set {
		if (maskNextEvent != null)
			maskNextEvent.SetActive(value);
		if (maskForwardEvent != null)
			maskForwardEvent.SetActive(value);
		if (maskEndEvent != null)
			maskEndEvent.SetActive(value);
	}}
	
	/// <summary>
	/// Sets both groups; the forward setter runs second.
	/// </summary>
	public bool AllButtonActivate { set {
		BackButtonActivate = value;
		ForwardButtonActivate = value;
	}}

	/// <summary>
	/// setPageButton dereferences all six listeners, so each must be assigned before this object
	/// awakes.
	/// </summary>
	private void Awake(){
		setPageButton();
	}
	
	/// <summary>
	/// ページング初期化.
	/// </summary>
	public void Setup(NGUIScrollPanel scrollPanel, int start){
		this.scrollPanel = scrollPanel;
		// Ties the shared scroll bar to the panel. The camera is cleared so that ResetPage takes
		// the panel branch.
		this.scrollPanel.ScrollBar = this.scrollBar;
		this.scrollCamera = null;
		OnUpdatePage(start, true);
	}

	public void Setup(AuxRoot2d aux, NGUIScrollCamera scrollCamera, int start)
	{
		// Moves the auxiliary viewport's corners onto this view's topLeft and bottomRight markers
		// before the camera is bound.
		aux.viewport.topLeft = this.topLeft;
		aux.viewport.bottomRight = this.bottomRight;
		this.scrollCamera = scrollCamera;
		this.scrollCamera.ScrollBar = this.scrollBar;
		this.scrollPanel = null;
		OnUpdatePage(start, true);
	}

	/// <summary>
	/// The panel is tried first and then the camera; if Setup was never called, nothing is loaded.
	/// The wrapper turns the (src, dst, go) callback into (dst, go, flag), where the flag is true
	/// when src equals dst, e.g. src 3 and dst 3 gives true.
	/// </summary>
	public void ResetPage(int itemCount, Action<int,GameObject,bool> replaceDelegate, int focusIndex = 0){
		if (scrollPanel != null) {
			scrollPanel.ReplaceDelegate = (src, dst, go)=>{
				replaceDelegate(dst, go, src == dst);
			};
			scrollPanel.ClearItem ();
			scrollPanel.StartLoad(itemCount, focusIndex);
		} else if (scrollCamera != null) {
			scrollCamera.ReplaceDelegate = (src, dst, go)=>{
				replaceDelegate(dst, go, src == dst);
			};
			scrollCamera.ClearItem();
			scrollCamera.StartLoad(itemCount, focusIndex);
		}
	}

	/// <summary>
	/// ページ情報を更新.
	/// </summary>
	/// <param name="page">Page.</param>
	/// <param name="maxPage">Max page.</param>
	public void UpdatePageInfo( int page, int maxPage ){
		nowPage = page;
		this.maxPage = maxPage;
		// Back controls show from page 1 on, and forward controls up to page maxPage-2. For
		// example, page 0 of 5 hides back and shows forward, and page 4 of 5 does the reverse.
		BackButtonActivate = page > 0;
		ForwardButtonActivate = page < maxPage - 1;
		if (maxPage > 0) {
			// Converts to one-based text, e.g. page 2 with maxPage 5 shows "3/5".
			dispPage.text = string.Format ("{0}/{1}", page + 1, maxPage);
		} else {
			dispPage.text = emptyLabel;
		}
		
		// Sets the buttons' enabled state apart from the mask switches. A single page disables all
		// six, the first page only the backward three, and the last page only the forward three.
		// With maxPage 0, page 0 takes the first-page branch.
		if ( maxPage == 1  ){
			toTopPageEvent.GetComponent<UIButton>().isEnabled = false;
			toBackPageEvent.GetComponent<UIButton>().isEnabled = false;
			toPrevPageEvent.GetComponent<UIButton>().isEnabled = false;
			toLastPageEvent.GetComponent<UIButton>().isEnabled = false;
			toFowardPageEvent.GetComponent<UIButton>().isEnabled = false;
			toNextPageEvent.GetComponent<UIButton>().isEnabled = false;
		}else if( (page+1) == 1  ){
			toTopPageEvent.GetComponent<UIButton>().isEnabled = false;
			toBackPageEvent.GetComponent<UIButton>().isEnabled = false;
			toPrevPageEvent.GetComponent<UIButton>().isEnabled = false;
			toLastPageEvent.GetComponent<UIButton>().isEnabled = true;
			toFowardPageEvent.GetComponent<UIButton>().isEnabled = true;
			toNextPageEvent.GetComponent<UIButton>().isEnabled = true;
		}else if( (page+1) == maxPage){
			toTopPageEvent.GetComponent<UIButton>().isEnabled = true;
			toBackPageEvent.GetComponent<UIButton>().isEnabled = true;
			toPrevPageEvent.GetComponent<UIButton>().isEnabled = true;
			toLastPageEvent.GetComponent<UIButton>().isEnabled = false;
			toFowardPageEvent.GetComponent<UIButton>().isEnabled = false;
			toNextPageEvent.GetComponent<UIButton>().isEnabled = false;
		}else{
			toTopPageEvent.GetComponent<UIButton>().isEnabled = true;
			toBackPageEvent.GetComponent<UIButton>().isEnabled = true;
			toPrevPageEvent.GetComponent<UIButton>().isEnabled = true;
			toLastPageEvent.GetComponent<UIButton>().isEnabled = true;
			toFowardPageEvent.GetComponent<UIButton>().isEnabled = true;
			toNextPageEvent.GetComponent<UIButton>().isEnabled = true;
		}
	}

	/// <summary>
	/// Binds each click to its handler and caches the optional NGUIWidgetSwitch on each button's
	/// object.
	/// </summary>
	protected void setPageButton(){
		// ボタン動作設定
		toTopPageEvent.onClick = OnToTopPage;
		toLastPageEvent.onClick = OnToLastPage;
		toBackPageEvent.onClick = OnToBackPage;
		toFowardPageEvent.onClick = OnToFowardPage;
		toPrevPageEvent.onClick = OnToPrevPage;
		toNextPageEvent.onClick = OnToNextPage;
		
		maskTopEvent = toTopPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskPrevEvent = toPrevPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskBackwordEvent = toBackPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskNextEvent = toNextPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskForwardEvent = toFowardPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
		maskEndEvent = toLastPageEvent.gameObject.GetComponent<NGUIWidgetSwitch>();
	}

	/// <summary>
	/// 一番前に飛ぶ.
	/// </summary>
	void OnToTopPage (GameObject a)
	{
		OnUpdatePage(0);
	}

	/// <summary>
	/// 一番後に飛ぶ.
	/// </summary>
	void OnToLastPage (GameObject a)
	{
		// With maxPage 0 this asks for page -1, which OnUpdatePage turns into 0.
		OnUpdatePage(maxPage - 1);
	}

	/// <summary>
	/// 前へ戻す.
	/// </summary>
	void OnToBackPage (GameObject a)
	{
		// For example, nowPage 3 with stepPage 10 asks for page -7, which is clamped to 0.
		OnUpdatePage(nowPage - stepPage);
	}

	/// <summary>
	/// 後へ進める.
	/// </summary>
	void OnToFowardPage (GameObject a)
	{
		OnUpdatePage(nowPage + stepPage);
	}

	/// <summary>
	/// 前のページへ戻す.
	/// </summary>
	void OnToPrevPage (GameObject a)
	{
		OnUpdatePage(nowPage - 1);
	}
		
	/// <summary>
	/// 後のページへ進める.
	/// </summary>
	void OnToNextPage (GameObject a)
	{
		OnUpdatePage(nowPage+1);
	}

	void OnUpdatePage(int page, bool force = false){
		if (onUpdatePage != null){
			// Clamps to 0..maxPage-1, e.g. page 12 with maxPage 10 becomes 9. With maxPage 0 the
			// result is always 0, except for a forced call, which keeps its non-negative start page.
			// Nothing fires when no listener is set.
			if (force && maxPage == 0)
				page = Mathf.Max(0, page);
			else
				page = Mathf.Clamp(page, 0, Mathf.Max(0, maxPage - 1));
			// An unforced request for the current page is dropped, so Prev on page 0 clamps to 0
			// and raises nothing.
			if (force || page != nowPage)
				onUpdatePage(this, page);
		}
	}
}
