/*
 * Shows a scrolling list of unit move predictions in a dialog and turns the selected row into
 * sortie, reinforce or close callbacks. Awake hooks the window's open and close events, and
 * OpenedWindow builds the scroll root and fore object and then sets m_WindowReady. Assigning
 * UnitPredictList sets m_unitListUpdated. Each frame m_Proc runs WaitInit, which reloads the list
 * through the scroll camera once both flags are set. The scroll camera calls LoadItem for each
 * row, and each row reports its selection back through NotifyButtonSelected, whose stored
 * prediction decides which buttons SetButtonState enables.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FieldmapDialogUnitList : MonoBehaviour
{
	/// <summary>
	/// MAX counts the modes and is also the loop bound in Start, so m_ModeUISet needs at least MAX
	/// entries, one per mode in enum order.
	/// </summary>
	public enum MODE
	{
		SORTIE,
		ASSIGN,

		MAX
	}

	// -------------------------------------------------------
	// public

	// 以下のデリゲートは外部からの初期化前に設定してください

	/// <summary>総司令部画面のデータ</summary>
	public FieldmapCommData m_CommData;

	public FieldmapUI m_UI;

	/// <summary>出撃時のコールバック</summary>
	public Action<FieldDef.UnitMovePrediction> SortieButtonCallback;

	/// <summary>増援時のコールバック</summary>
	public Action<FieldDef.UnitMovePrediction> ReinforceButtonCallback;

	/// <summary>詳細表示時のコールバック</summary>
	public Action<List<FieldDef.UnitMovePrediction>, int> DetailButtonCallback;


	// 以下はプレハブ設定されたものを自動取得
	// （ダイアログに直接参照接続しているため不要）

	public WindowBase m_WindowBase;

	/// <summary> Viewport 範囲座標指定用 </summary>
	public Transform m_ViewportTopLeft;

	/// <summary> Viewport 範囲座標指定用 </summary>
	public Transform m_ViewportBottomRight;

	/// <summary>モード毎のUI格納配列（全てのモード分のUIを配置する）</summary>
	public GameObject[] m_ModeUISet = null;

	/// <summary>出撃選択ボタン</summary>
	public UIEventListener[] m_EventListener_BtnSortie;

	/// <summary>増援選択ボタン</summary>
	public UIEventListener[] m_EventListener_BtnReinforcement;

	/// <summary>選択取り消しボタン</summary>
	public UIEventListener[] m_EventListener_BtnCancel;

	/// <summary>ウィンドウを閉じるボタン</summary>
	public UIEventListener m_EventListener_BtnClose;

	/// <summary>出撃選択ボタン</summary>
	public UIButton[] m_ButtonSortie;

	/// <summary>増援選択ボタン</summary>
	public UIButton[] m_ButtonReinforce;

	/// <summary>選択取り消しボタン</summary>
	public UIButton[] m_ButtonCancel;

	/// <summary>ウィンドウを閉じるボタン</summary>
	public UIButton m_ButtonClose;

	public UIScrollBar m_ScrollBar;

	/// <summary>
	/// リストに何もない場合の表示。
	/// 拠点占領時など、ユニットが一機もいない場合に表示。
	/// </summary>
	public UILabel m_Label_NoList;

	/// <summary>
	/// スクロールの最上位項目
	/// </summary>
	public GameObject m_ScrollRootPrefab;

	/// <summary>
	/// Firgt項目 天面
	/// </summary>
	public GameObject m_ForeObjPrefab;

	/// <summary>
	/// ListItem 各出撃ユニット天面
	/// </summary>
	public GameObject m_ListItemPrefab;

	// -------------------------------------------------------
	// private

	bool					m_WindowReady = false;
	/// <summary>
	/// Created in OpenedWindow, then shown and hidden together with this component by OnEnable and
	/// OnDisable.
	/// </summary>
	GameObject				m_ForeObjInstance = null;
	GameObject				m_ScrollRootInstance = null;

	NGUIScrollCamera		m_ScrollCamera = null;
	UIDraggableCamera		m_DraggableCamera = null;
	UIGrid					m_ListGrid = null;

	/// <summary>
	/// Read by LoadItem by row index, so it must stay unchanged while the scroll camera is loading
	/// rows.
	/// </summary>
	List<FieldDef.UnitMovePrediction> m_unitPredictList = null;
	/// <summary>
	/// Set by the UnitPredictList setter and cleared by WaitInit after a reload, so each assignment
	/// causes exactly one reload.
	/// </summary>
	bool 					m_unitListUpdated = false;

	/// <summary>
	/// Rows are matched to this by unit.index, not by reference, so the selection survives a reload
	/// with a fresh list; null disables sortie and reinforce and makes their clicks do nothing.
	/// </summary>
	FieldDef.UnitMovePrediction m_currentUnitPredict = null;

	// チュートリアル用
	private GameObject m_FingerObject;

	// キャンセルコール済フラグ
	private bool m_CancelCalled;

	/// <summary>
	/// Func alternates between WaitInit and AfterInit; Update runs whichever is current once per
	/// frame.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	private MODE m_Mode = MODE.SORTIE;
	/// <summary>
	/// Start activates the matching m_ModeUISet entry only once, so the mode must be set before
	/// Start; rows and buttons read it again on each load.
	/// </summary>
	public MODE Mode
	{
		get { return m_Mode; }
		set {
			m_Mode = value;
		}
	}

	public List<FieldDef.UnitMovePrediction> UnitPredictList
	{
		get { return m_unitPredictList; }
		// Assigning flags a reload even when the same list is assigned again; the reload waits
		// until the window has opened.
		set {
			m_unitPredictList = value;
			m_unitListUpdated = true;
		}
	}
	public bool SortieEnabled
	{
		get;
		set;
	}
	public bool ReinforceEnabled
	{
		get;
		set;
	}

	public bool forTutorial
	{
		get { return TutorialManager.IsTutorial; }
	}

	void Awake()
	{
		m_WindowReady = false;
		// The close delegate is replaced, while the open and close delegates are appended.
		m_WindowBase.CloseButtonDelegate = new Action<GameObject>(OnClickClose);
		m_WindowBase.OpenedDelegate += this.OpenedWindow;
		m_WindowBase.ClosedDelegate += this.ClosedWindow;
	}

	void Start()
	{
		// These handlers pass the currently selected prediction and do nothing until a row has
		// been selected.
		foreach (UIEventListener eventListener in m_EventListener_BtnSortie) {
			eventListener.onClick += delegate(GameObject go)
			{
				if (m_currentUnitPredict != null && SortieButtonCallback != null) {
					SortieButtonCallback(m_currentUnitPredict);
				}
			};
		}

		foreach (UIEventListener eventListener in m_EventListener_BtnReinforcement) {
			eventListener.onClick += delegate(GameObject go)
			{
				if (m_currentUnitPredict != null && ReinforceButtonCallback != null) {
					ReinforceButtonCallback(m_currentUnitPredict);
				}
			};
		}

		foreach (UIEventListener eventListener in m_EventListener_BtnCancel) {
			eventListener.onClick += delegate(GameObject go)
			{
				OnClickClose(go);
			};
		}

		m_EventListener_BtnClose.onClick += delegate(GameObject go)
		{
			OnClickClose(go);
		};

		// Exactly one mode's UI set ends up active.
		for(int i = 0; i < (int)MODE.MAX; i++) {
			m_ModeUISet[i].SetActive(i == (int)Mode);
		}

		// The scroll camera does not exist yet at this point, so the list counts as empty and
		// cancel and close stay enabled even in a tutorial.
		SetButtonState();

		// 初期化完了待機コールバックを登録
		m_Proc.Func = WaitInit;
	}

	void Update()
	{
		m_Proc.Execute();

		// チュートリアル更新
		UpdateTutorialInfo();
	}

	void OnEnable()
	{
		if (m_ForeObjInstance != null)
		{
			m_ForeObjInstance.SetActive(true);
		}

		if (m_ScrollRootInstance != null)
		{
			m_ScrollRootInstance.SetActive(true);
		}
	}

	void OnDisable()
	{
		if (m_ForeObjInstance != null)
		{
			m_ForeObjInstance.SetActive(false);
		}

		if (m_ScrollRootInstance != null)
		{
			m_ScrollRootInstance.SetActive(false);
		}
	}

	/// <summary>
	/// page is a child index in the grid; the camera scrolls only when the row accepts the forced
	/// selection.
	/// </summary>
	public void ForceSelect(int page)
	{
		// 選択を強制し、対象ページまでスクロールさせる
		var child = m_ListGrid.transform.GetChild(page);
		if (child != null)
		{
			var itemListener = child.GetComponent<FieldmapDialogUnitListItem>();
			if (itemListener.ForceSelect())
			{
				var position = m_DraggableCamera.transform.localPosition;
				// Rows are stacked downward, so the camera moves to minus cellHeight times page;
				// with cellHeight 100 and page 3, y becomes -300, and ConstrainToBounds then
				// clamps it into the list bounds.
				position.y = -m_ListGrid.cellHeight * page;

				m_DraggableCamera.transform.localPosition = position;
				m_DraggableCamera.ConstrainToBounds(true);
			}
		}
	}

	/// <summary>
	/// Both flags must be set: m_WindowReady ensures the scroll camera and grid exist, and
	/// m_unitListUpdated ensures there is new data.
	/// </summary>
	void WaitInit()
	{
		// 初期化完了待機
		if (m_WindowReady && m_unitListUpdated)
		{
			UpdateListItems();
			m_unitListUpdated = false;
			m_Proc.Func = AfterInit;	// 初期化後のコールバックを登録
		}
	}

	/// <summary>
	/// Runs one frame after the reload and clamps the camera into the new list bounds, then returns
	/// to WaitInit so a later assignment reloads again.
	/// </summary>
	void AfterInit()
	{
		m_DraggableCamera.Press(true);
		m_DraggableCamera.ConstrainToBounds(true);
		// Init終了
		m_Proc.Func = WaitInit;	// 初期化待機用コールバックに戻す
	}

	/// <summary>
	/// リストの項目を更新する
	/// </summary>
	void UpdateListItems()
	{
		// リストを一掃しておく
		m_ScrollCamera.ClearItem();

		// A null list and an empty list are treated alike.
		bool hasList = ( UnitPredictList != null && UnitPredictList.Count > 0 );
		if (hasList)
		{
			// 負数には出来ないため最少値を0に
			int startIndex = 0;
			if (m_currentUnitPredict != null)
			{
				// FindIndex gives -1 when the selected unit is not in the new list, and Max turns
				// that into 0, so loading starts at the top.
				startIndex = UnitPredictList.FindIndex(t=>t.unit.index==m_currentUnitPredict.unit.index);
				startIndex = Mathf.Max(0, startIndex);
			}

			// リストアイテムのリロードを開始
			m_ScrollCamera.StartLoad(UnitPredictList.Count, startIndex);
		}
		else
		{
			m_ScrollCamera.StartLoad(0); // 存在しない場合は明示要
		}

		// リストがない場合はその旨を表示する
		m_Label_NoList.gameObject.SetActive(hasList == false);

		// チュートリアル更新
		UpdateTutorialInfo();
	}

	/// <summary>
	/// ボタン選択状態の更新を行います。
	/// </summary>
	void SetButtonState()
	{
		// 選択可能であればtrue
		bool isEnableChoice = (m_currentUnitPredict != null);

		/////////////////////////////

		// 有効時に制御するもの
		bool enabledSortie = true;
		bool enabledReinforce = true;

		switch (Mode) {
		case MODE.SORTIE:
			{
				// Reinforce uses the same sortie availability check and, in addition, is blocked
				// in a tutorial.
				bool enableUnitSelect = isEnableChoice && FieldUtil.IsUnitSortieEnable(m_CommData.getUnitAvaiableState(m_currentUnitPredict, false));

				enabledSortie = (enableUnitSelect && SortieEnabled);

				enabledReinforce = (enableUnitSelect && ReinforceEnabled && forTutorial == false);
				break;
			}
		case MODE.ASSIGN:
			{
				// In assign mode the sortie buttons act as the assign action, and reinforce is
				// always off.
				bool enableUnitSelect = isEnableChoice && FieldUtil.IsUnitAssignEnable(m_CommData.getUnitAvaiableState(m_currentUnitPredict, false));

				enabledSortie = enableUnitSelect;
				enabledReinforce = false;
				break;
			}
		}

		// チュートリアルではスクロールから出られない
		bool enableTutorial = forTutorial;
		// True only when the scroll camera exists and has at least one row loaded.
		bool enableScroll = (m_ScrollCamera != null && m_ScrollCamera.ParentTransform.childCount > 0);	// 無い場合はスクロール出来ない
		// Cancel and close are disabled only in a tutorial with rows present, so an empty tutorial
		// list still leaves a way out.
		bool enableScrollLockout =  (enableTutorial == false || enableScroll == false);

		bool enableCancel = enableScrollLockout;
		bool enableClose2 = enableScrollLockout;

		/////////////////////////////

		foreach (UIButton btn in m_ButtonSortie) {
			if (enabledSortie) {
				SystemFunction.EnableButton(btn.gameObject);
			}
			else {
				SystemFunction.DisableButton(btn.gameObject);
			}
		}

		foreach (UIButton btn in m_ButtonReinforce) {
			if (enabledReinforce) {
				SystemFunction.EnableButton(btn.gameObject);
			}
			else {
				SystemFunction.DisableButton(btn.gameObject);
			}
		}

		foreach (UIButton btn in m_ButtonCancel) {
			if (enableCancel) {
				SystemFunction.EnableButton(btn.gameObject);
			}
			else {
				SystemFunction.DisableButton(btn.gameObject);
			}
		}

		if (enableClose2) {
			SystemFunction.EnableButton(m_ButtonClose.gameObject);
		}
		else {
			SystemFunction.DisableButton(m_ButtonClose.gameObject);
		}

		// 閉じられない
		m_WindowBase.Locked = forTutorial;
	}

	/// <summary>
	/// チュートリアル向けボタン選択状態の更新を行います。
	/// </summary>
	void UpdateTutorialInfo()
	{
		// Runs every frame from Update, so each guard below must be cheap, and the finger is
		// created only when m_FingerObject is null.
		if (TutorialManager.IsTutorial == false) {
			return;
		}
		if (m_WindowReady == false || m_WindowBase.IsOpening) {
			return;
		}
		// The grid is empty until the scroll camera has generated rows after a reload.
		if (m_ListGrid.transform.childCount == 0) {
			// まだ生成が出来てない
			return;
		}

		switch (m_UI.TutorialV2Step) {
		// 出撃するユニットを選択
		case FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM:
			{
				// The tutorial always points at the first row.
				var child = m_ListGrid.transform.GetChild(0);
				if (m_FingerObject == null)
				{
					m_FingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.DownLeft, new Vector2(180, 60), child);

					var itemListener = child.GetComponent<FieldmapDialogUnitListItem>();

					// ガイド表示
					TutorialManager.CreateGuide("ui_fore", UIAnchor.Side.BottomRight,
												Localization.instance.Get("TUTORIAL_GUIDE_MSG_UNIT_SELECT").Replace("[VALUE_01]", (itemListener.unitPredictInfo.unit.index+1).ToString()));

					var uiListener = child.GetComponent<UIEventListener>();
					// Appended to the row's own listener, so the row's normal selection still runs
					// along with this step change.
					uiListener.onClick += delegate (GameObject go)
					{
						TutorialManager.RemoveFinger();
						TutorialManager.RemoveGuide();
						m_FingerObject = null;
						m_UI.V2OnUnitListItemSelected();
					};
				}
				else
				{
					// On later frames the finger follows the row as it scrolls, using the same
					// 180, 60 offset that was used to create it.
					m_FingerObject.transform.position	= child.position;
					var pos		 						= m_FingerObject.transform.localPosition;
					pos.x 	+= 180;
					pos.y 	+= 60;
					m_FingerObject.transform.localPosition	= pos;
				}
				break;
			}
		// 出撃を行う
		case FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_SORTIE:
			{
				if (m_FingerObject == null) {

					UIButton sortieButton = null;
					// Only the sortie button in the active mode UI set is visible, so the first
					// one active in the hierarchy is the one to point at.
					foreach (UIButton btn in m_ButtonSortie) {
						if (btn.gameObject.activeInHierarchy) {
							sortieButton = btn;
							break;
						}
					}

					if (sortieButton != null) {
						m_FingerObject = TutorialManager.CreateFinger("ui_fore", TutorialManager.FingerDir.DownLeft, new Vector2(100, 50), sortieButton.transform);
					}

					// ガイド表示
					TutorialManager.CreateGuide("ui_fore", UIAnchor.Side.Right, Localization.instance.Get("TUTORIAL_GUIDE_MSG_UNIT_SORTIE"));

					// These handlers come after the ones added in Start, so a click first sends
					// the sortie callback and then advances the tutorial.
					foreach (UIEventListener eventListener in m_EventListener_BtnSortie) {
						eventListener.onClick += delegate(GameObject go)
						{
							TutorialManager.RemoveFinger();
							TutorialManager.RemoveGuide();
							m_FingerObject = null;
							m_UI.V2OnUnitListSortieSelected();
						};
					}
				}
				break;
			}
		}
	}

	void NotifyButtonSelected(FieldDef.UnitMovePrediction unitPredict)
	{
		// Called by rows on selection, including ForceSelect.
		m_currentUnitPredict = unitPredict;

		SetButtonState();
	}

	void LocalDetailButtonCallback(int index)
	{
		if (DetailButtonCallback != null) {
			// Passes the whole list so the receiver can look up the entry at the row's index.
			DetailButtonCallback(UnitPredictList, index);
		}
	}

	/// <summary>
	/// dst indexes UnitPredictList; the row's fields must be set here before the row's Start reads
	/// them.
	/// </summary>
	void LoadItem(int src, int dst, GameObject go)
	{
		var view				= go.GetComponent<FieldmapDialogUnitListItem>();

		view.m_CommData			= m_CommData;
		view.Mode				= Mode;
		view.unitPredictInfo	= UnitPredictList[dst];
		view.ListIndex			= dst;
		view.SelectButtonCallback = NotifyButtonSelected;
		view.DetailButtonCallback = this.LocalDetailButtonCallback;

		var checkbox			= go.GetComponent<UICheckbox>();
		// All rows share the grid as their radio root, so checking one row unchecks the others.
		checkbox.radioButtonRoot= m_ListGrid.transform;

		// With no selection, the checkbox keeps whatever state it already has.
		if (m_currentUnitPredict != null)
		{
			checkbox.isChecked	= (view.unitPredictInfo.unit.index == m_currentUnitPredict.unit.index);
		}

		// Called for each loaded row so that the row-count check in SetButtonState sees the new
		// rows.
		SetButtonState();
	}

	void OnClickClose(GameObject go)
	{
		// The null prediction is sent only on the first close, since nothing shown here resets
		// m_CancelCalled; the group cleanup below runs on every close.
		if (!m_CancelCalled) {

			TutorialManager.RemoveFinger();
			TutorialManager.RemoveGuide();
			m_FingerObject = null;

			if (SortieButtonCallback != null) {
				SortieButtonCallback(null); 	// nullで閉じる合図
			}

			m_CancelCalled = true;
		}

		UIManager.ClearGroup("field_unitlist_sub");
		// Stops WaitInit from reloading into destroyed scroll objects until the window opens
		// again.
		m_WindowReady = false;
	}

	void OpenedWindow(WindowBase win)
	{
		// Everything instantiated before EndGroup joins this group, which ClearGroup removes on
		// close.
		UIManager.BeginGroup("field_unitlist_sub");

		var fieldUiLayerName = LayerMask.LayerToName(gameObject.layer);
		// The fore object goes on the layer directly above the dialog's own layer.
		var fieldUiLayerNameFore = LayerMask.LayerToName(gameObject.layer + 1);

		m_ForeObjInstance = UIManager.Instantiate(m_ForeObjPrefab, fieldUiLayerNameFore);
		m_ScrollRootInstance = UIManager.InstantiateRoot(m_ScrollRootPrefab, "fielddialog_unitlist_scroll_root_2d");

		m_ScrollCamera = m_ScrollRootInstance.GetComponent<NGUIScrollCamera>();
		m_ScrollCamera.ReplaceDelegate = LoadItem;

		m_ScrollCamera.ScrollBar = m_ScrollBar;
		// The fore prefab must contain children named arrow_up and arrow_down, or dereferencing
		// .gameObject fails.
		m_ScrollCamera.ScrollFirstSignObject = m_ForeObjInstance.transform.FindChild("arrow_up").gameObject;
		m_ScrollCamera.ScrollLastSignObject = m_ForeObjInstance.transform.FindChild("arrow_down").gameObject;

		UIAnchor anchor = m_ScrollRootInstance.GetComponentInChildren<UIAnchor>();
		anchor.uiCamera = UIManager.GetCamera(fieldUiLayerName);

		UIViewport viewport = m_ScrollRootInstance.GetComponentInChildren<UIViewport>();
		viewport.sourceCamera = UIManager.GetCamera(fieldUiLayerName);
		viewport.topLeft = m_ViewportTopLeft;
		viewport.bottomRight = m_ViewportBottomRight;

		m_DraggableCamera = m_ScrollRootInstance.GetComponentInChildren<UIDraggableCamera>();
		m_ListGrid = m_ScrollRootInstance.GetComponentInChildren<UIGrid>();

		UIManager.EndGroup();

		// Set last, so WaitInit never runs before every scroll reference is assigned.
		m_WindowReady = true;
	}

	/// <summary>
	/// Does the same cleanup as a close click but without sending the null callback.
	/// </summary>
	void ClosedWindow(WindowBase win)
	{
		UIManager.ClearGroup("field_unitlist_sub");
		m_WindowReady = false;
	}
}
