using UnityEngine;
using System;

public class GachaResultDialog : ModalDialog
{
	//--------------------------------------------------
	// Define.
	public static readonly int MaxCardNum = 10;

	/// <summary> 戻るボタン. </summary>
	public UIEventListener	okEvent;
	/// <summary> スワイプイベント. フリック方向とフリック強度を送る. </summary>
	public Action<Vector2, FingerGestures.SwipeDirection, float>	onSwipeScreen;

	/// <summary> ページャー. </summary>
	[SerializeField] PageView pager;

	/// <summary> 左矢印. </summary>
	[SerializeField] GameObject dispArrowL;
	/// <summary> 右矢印. </summary>
	[SerializeField] GameObject dispArrowR;

	/// <summary> スワイプの左上. </summary>
	[SerializeField] protected Transform cardBrowserTL = null;
	/// <summary> スワイプの右下. </summary>
	[SerializeField] protected Transform cardBrowserBR = null;
	/// <summary> カードのスワイプ範囲. </summary>
	Rect					cardSwipeArea;
	/// <summary> スワイプの引っ掛かりにくさ </summary>
	[SerializeField] float threshold = 300f;

	/// <summary> ページャー. </summary>
	public PageView Pager
	{
		get { return pager; }
	}

	/// <summary>
	/// FingerGestures.OnSwipe is static, so the handler is added here and removed in OnDisable, to
	/// stop a disabled or destroyed dialog from still receiving swipes.
	/// </summary>
	void OnEnable()
	{
		// スワイプイベントを登録
		FingerGestures.OnSwipe += DispatchSwipe;
	}

	void OnDisable()
	{
		// スワイプイベントを解除
		FingerGestures.OnSwipe -= DispatchSwipe;
	}

	/// <summary>
	/// ガチャ結果を開く.
	/// </summary>
	public static GachaResultDialog Open(string layer)
	{
		GachaResultDialog dialog = null;

		// Creating the dialog and OpenSelf run inside one UIManager group, which EndGroup closes.
		string groupName = GetGroupName();
		UIManager.BeginGroup(groupName);

		// ダイアログを生成.
		dialog = UIManager.Instantiate("Assets/Resources/Prefabs/Gacha/gacha_result.prefab", layer).GetComponent<GachaResultDialog>();
		dialog.Setup(UIManager.GetCamera(layer));
		dialog.OpenSelf(groupName, dialog.okEvent);

		UIManager.EndGroup();

		return dialog;
	}

	/// <summary>
	/// カードサムネイルを設定.
	/// </summary>
	void Setup(Camera layerCam)
	{
		// ページャーを初期化.
		pager.Setup(null);
		// ページが変わったら
		pager.onActivatePage +=	(page, container) =>
		{
			this.UpdatePageInfo();
		};

		// カードの範囲外にスワイプしてもイベントを起こさないように.
		cardSwipeArea = CalcSwipeArea(layerCam, cardBrowserTL, cardBrowserBR);
		onSwipeScreen += OnSwipeScreen;
	}

	/// <summary>
	/// ページングの情報を表示を更新する.
	/// </summary>
	void UpdatePageInfo()
	{
		// Arrows show whether a neighbouring page exists. For example, with MaxPage 3 on page 2
		// the right arrow hides.
		dispArrowL.SetActive(pager.NowPage > 0);
		dispArrowR.SetActive(pager.NowPage < (pager.MaxPage - 1));
	}

	/// <summary>
	/// ジェスチャーイベントの一括受信.
	/// </summary>
	void DispatchSwipe(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		// No listener means the swipe is dropped.
		if (onSwipeScreen == null) return;
		onSwipeScreen(startPos, direction, velocity);
	}

	/// <summary>
	/// スワイプの範囲を計算.
	/// </summary>
	Rect CalcSwipeArea(Camera cam, Transform topLeft, Transform bottomRight)
	{
		// 始点と終点を取得.
		Vector3 p1 = cam.WorldToScreenPoint(topLeft.position);
		Vector3 p2 = cam.WorldToScreenPoint(bottomRight.position);

		// 矩形を作って返す.
		return new Rect(p1.x, p2.y, p2.x - p1.x, p1.y - p2.y);
	}

	/// <summary>
	/// スワイプ.
	/// </summary>
	void OnSwipeScreen(Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
	{
		// 範囲判定
		if (threshold < velocity && cardSwipeArea.Contains(startPos))
		{
			switch (direction)
			{
				case FingerGestures.SwipeDirection.Left:
					pager.MoveNextPage(true);
					break;
				case FingerGestures.SwipeDirection.Right:
					pager.MovePrevPage(true);
					break;
			}
		}
	}
}
