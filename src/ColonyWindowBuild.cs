/*
 * Drives the colony facility build window. Once the window has opened and the colony connector
 * reports IsFixed, Init builds the tab overlay and a scrolling list. Each tab switch then runs
 * Load, which gathers that tab's facilities whose is_build is nonzero, followed by LoadBldg, which
 * creates one missing facility model per frame into a hidden pool. The scroll camera calls
 * LoadItem whenever it places a list item; LoadItem moves models between the pool and items and
 * fills each item through SetItem. Init, Load and LoadBldg are chained by reassigning m_Proc.Func,
 * which Update executes every frame, and setting it to null stops the chain. Item clicks come back
 * to OnClickBuild and OnClickDetail, and every close ends in FinishedDelegate.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 施設建設ウィンドウ.
/// </summary>
public class ColonyWindowBuild : MonoBehaviour
{
	/// <summary>
	/// 施設詳細ウィンドウ深度.
	/// </summary>
	[SerializeField]
	private int m_DetailPanelDepth;

	//--------------------------------------------------------------------
	//ウィンドウ
	//--------------------------------------------------------------------
	/// <summary>
	/// リソース表示.
	/// </summary>
	[SerializeField]
	private ColonyStatus m_Resource;

	/// <summary>
	/// ウィンドウ.
	/// </summary>
	[SerializeField]
	private WindowBase m_Window;

	/// <summary>
	/// 倉庫ボタン.
	/// </summary>
	[SerializeField]
	private UIEventListener m_EventWarehouse;
	
	//******************************************************************
	//為のスイッチ
	//******************************************************************
	/// <summary>
	/// Ngui閉じる
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchClose;

	/// <summary>
	/// Ngui倉庫
	/// </summary>
	[SerializeField]
	private NGUIWidgetSwitch m_SwitchInventory;
	/// <summary>
	/// コロニー接続データ.
	/// </summary>
	private ColonyConnector Connector { get { return ColonyBase.Instance.Connector; } }

	/// <summary>
	/// コロニー制御.
	/// </summary>
	private ColonyController Controller { get { return ColonyController.Instance; } }
	
	/// <summary>
	/// 終了時に呼び出すメソッドを取得または設定します.
	/// </summary>
	public System.Action FinishedDelegate { get { return m_FinishedDelegate; } set { m_FinishedDelegate = value; } }
	
	//--------------------------------------------------------------------
	//スクロール処理
	//--------------------------------------------------------------------
	/// <summary>
	/// 読み込み位置.
	/// </summary>
	private int m_LoadIndex = 0;
	
	/// <summary>
	/// ウィンドウ開き状態.
	/// </summary>
	private bool m_WindowOpened = false;

	/// <summary>
	/// カレントタブ.
	/// </summary>
	private int m_CurrentTab = -1;
	
	/// <summary>
	/// ネクストタブ.
	/// </summary>
	private int m_NextTab = -1;
	
	/// <summary>
	/// エッジカメラ制御.
	/// </summary>
	private NGUIScrollCamera m_ScrollCamera = null;

	/// <summary>
	/// ドラッグカメラ制御.
	/// </summary>
	private UIDraggableCamera m_DraggableCamera = null;
	
	/// <summary>
	/// 建物ボクセル表示用プールルート.
	/// </summary>
	private Transform m_BldgPoolRoot = null;

	//--------------------------------------------------------------------
	//その他
	//--------------------------------------------------------------------
	/// <summary>
	/// 施設情報.
	/// </summary>
	private List<SSvTownTileBaseData> m_BldgList = new List<SSvTownTileBaseData>();

	/// <summary>
	/// 読み込み済み施設リスト.
	/// </summary>
	private BetterList<short> m_LoadedBldg = new BetterList<short>(64);

	/// <summary>
	/// 終了時に呼び出すメソッド
	/// </summary>
	private System.Action m_FinishedDelegate = null;
	
	//--------------------------------------------------------------------
	//処理
	//--------------------------------------------------------------------
	/// <summary>
	/// ウィンドウオーバービュー.
	/// </summary>
	private ColonyWindowBuildOver m_WindowOver = null;
	
	/// <summary>
	/// 掘削アンロック施設リスト.
	/// </summary>
	private List<int> m_UnlockList = new List<int>();
	
	/// <summary>
	/// 手続き.
	/// </summary>
	private Procedure m_Proc = null;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		//------------------------------------------
		//チュートリアルの為
		//------------------------------------------
		if(TutorialManager.IsColonyBuildRepair)
		{
			
			//ニュー閉じる不活性
			m_SwitchClose.SetActive(false);
			
			//ニュー在庫不活性
			m_SwitchInventory.SetActive(false);

			//いきなり動かないようにする
			m_Window.Locked = true;

			//--------------------
			//RepairTarget
			//--------------------
			if(TutorialManager.IsColonyBuildRepair)
			{
				// In the repair tutorial the guide text has its [CENTER_01] placeholder replaced
				// by the name of facility data id 1004, the same id ColonyWindowBuildItem leaves
				// buildable during that tutorial.
				TutorialManager.CreateGuide("overlay", UIAnchor.Side.BottomLeft, Localization.Localize("TUTORIAL_GUIDE_MSG_BLDG_SELECT").Replace("[CENTER_01]",DataContext.GetColonyBldgData(1004).name) );
			}
		}
		 else
		{
			// The close button handler is attached only outside the repair tutorial, so during it
			// this close path is not available.
			m_Window.CloseButtonDelegate = OnClickClose;
		}
		
		// OpenedWindow sets the flag that Init waits for, so the list is never built before the
		// window has opened.
		m_Window.OpenedDelegate = OpenedWindow;
		m_Window.ClosedDelegate = ClosedWindow;
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Init is the first step run from Update; it leaves Func unchanged until its preconditions
		// hold.
		m_Proc = new Procedure(Init);
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		// Every step of the chain (Init, Load, LoadBldg) runs from here, one call per frame; after
		// a build, a close click or the end of loading, Func is null.
		m_Proc.Execute();
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy()
	{
		//NGUI破棄
		UIManager.ClearGroup("build_window_sub");
		
		m_Window = null;
		m_BldgList.Clear();
		m_BldgList = null;
		m_LoadedBldg.Release();
		m_LoadedBldg = null;
		m_ScrollCamera = null;
		m_DraggableCamera = null;
		m_BldgPoolRoot = null;
		m_UnlockList.Clear();
		m_UnlockList = null;
		m_FinishedDelegate = null;
		m_Proc = null;
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="tab">Tab.</param>
	private void InitScrollItem(int tab)
	{
		// Negative tabs and clicks on the tab already shown are ignored, so a list is rebuilt only
		// when the tab really changes; Load is what commits m_NextTab to m_CurrentTab.
		if (tab < 0 || tab == m_CurrentTab) {
			return;
		}

		m_NextTab = tab;
		// Replacing Func also abandons any LoadBldg pass still running for the previous tab,
		// because Load restarts m_LoadIndex at 0.
		m_Proc.Func = Load;
	}

	/// <summary>
	/// 建物の表示用ボクセルを取得します.
	/// </summary>
	/// <returns>建物の表示用ボクセル.</returns>
	/// <param name="id">施設ID.</param>
	private Transform GetBldg(short id)
	{
		// Pool children are looked up by the id formatted to four digits, e.g. id 42 is searched
		// as "0042" and id 1004 as "1004".
		Transform trs = m_BldgPoolRoot.FindChild(string.Format("{0:D4}", id));
		// A miss means no model with that name is directly in the pool, either because it was
		// never created or because it is currently parented under a list item, so a new one is
		// created and its id recorded in m_LoadedBldg.
		if (trs == null) {
			SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(id);
			trs = ColonyDef.CreateBldg(bldg, m_BldgPoolRoot).transform;
			m_LoadedBldg.Add(id);
		}
		return trs;
	}

	/// <summary>
	/// アイテム詳細を取得します.
	/// </summary>
	/// <param name="item">アイテム.</param>
	/// <param name="bldg">建物データ.</param>
	private void SetItem(ColonyWindowBuildItem item, SSvTownTileBaseData bldg)
	{
		SSvTownBuildInfo bi = Connector.GetBuildInfo(bldg.id);
		// The model returned here is reparented under the item by ColonyWindowBuildItem.Set, which
		// takes it out of the pool until LoadItem hands it back.
		Transform trs = GetBldg(bldg.id);
		
		// List<int>.Find returns 0 when no element matches, so unlock != 0 means the facility id
		// is in the new-facility list and the item shows its New sprite.
		int unlock = m_UnlockList.Find((int t) => { return t == bldg.id; } );
		item.Set(bldg, bi, trs, unlock != 0, OnClickBuild, OnClickDetail);
	}

	/// <summary>
	/// 情報を更新します.
	/// </summary>
	/// <param name="item">アイテム.</param>
	/// <param name="bldg">施設データ.</param>
	private void UpdateInfo(ColonyWindowBuildItem item, SSvTownTileBaseData bldg)
	{
		SSvTownBuildInfo bi = Connector.GetBuildInfo(bldg.id);
		int unlock = m_UnlockList.Find((int t) => { return t == bldg.id; } );
		// Same as SetItem but with a null model, so Set keeps the model already under the item;
		// used to refresh an item after its unlock.
		item.Set(bldg, bi, null, unlock != 0, OnClickBuild, OnClickDetail);
	}
	
	//--------------------------------------------------------------------
	//処理
	//--------------------------------------------------------------------
	/// <summary>
	/// Raises the click unlock event.
	/// </summary>
	private void OnClickBuild(ColonyWindowBuildItem item, SSvTownTileBaseData bldg, ColonyWindowBuildItem.State state)
	{
		if (m_Window == null) {
			return;
		}
		
		// The item passes its own state; only BuildEnable and UnlockEnable do anything here, and
		// every other state is ignored.
		switch (state) {
		case ColonyWindowBuildItem.State.BuildEnable:
			// Build path: input is disabled, the build is handed to ColonyController, the sub UI
			// is cleared and the window closed; nulling m_Window makes later OnClickBuild and
			// OnClickDetail calls return early.
			SystemFunction.DisableEvents(gameObject);
			
			Controller.Build(bldg.id);
			
			UIManager.ClearGroup("build_window_sub");
			m_Window.Close();
			m_Window = null;

			// Stopping the step chain prevents LoadBldg from creating more models after the UI
			// group has been cleared.
			m_Proc.Func = null;
			break;
		case ColonyWindowBuildItem.State.UnlockEnable:
			// Input on this window, the overlay and the scroll list stays off, and the window
			// stays locked, until the unlock request answers, so no second unlock or tab switch
			// can start in between.
			SystemFunction.DisableEvents(gameObject, true);
			SystemFunction.DisableEvents(m_WindowOver.gameObject, true);
			SystemFunction.DisableEvents(m_ScrollCamera.gameObject, true);
			m_Window.Locked = true;
			
			//インコール
			item.UnlockInDelegate = (ColonyWindowBuildItem _item) =>
			{
				// Runs when the item's unlock-in animation finishes (FinishedIn): it refreshes the
				// item so it now shows as unlocked, clears its New mark, then plays the out
				// animation.
				UpdateInfo(_item, bldg);
				
				item.IsNew = false;
				_item.UnlockOut();
			};
			
			//アンロック要求
			Connector.RequestBldgUnlock(bldg.id,
				(bool success) => {
					// On success a dialog names the unlocked facility, and the unlock-in animation
					// starts only from the dialog's callback, which in turn leads to the
					// UnlockInDelegate set above.
					if (success) {
						SimpleDialog.Open(Localization.Localize("COLONY_BUILD_UNLOCKED").Replace("[ITEM_01]", bldg.name),
							          "overlay",
									  null,
									  () =>
						{
							item.UnlockIn();
						},
							null, null, null);
					}
					
					// Input is restored whether or not the request succeeded; on failure the item
					// keeps its UnlockEnable look and state.
					m_Window.Locked = false;
					SystemFunction.EnableEvents(gameObject, true);
					SystemFunction.EnableEvents(m_WindowOver.gameObject, true);
					SystemFunction.EnableEvents(m_ScrollCamera.gameObject, true);
				}
			);
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Raises the click detail event.
	/// </summary>
	private void OnClickDetail(SSvTownTileBaseData bldg)
	{
		if (m_Window == null) {
			return;
		}
		
		// Opens the detail window on the "ui_fore" layer at the inspector-set depth
		// m_DetailPanelDepth.
		BldgWindowDetail.Create(bldg.id, "ui_fore", m_DetailPanelDepth, BldgWindowDetail.Type.Colony);
	}
	
	/// <summary>
	/// Raises the click tab production event.
	/// </summary>
	private void OnClickTabProduction(GameObject go)
	{
		// Tab indices 0 to 3 are the same values as the facility category that Load filters on and
		// that Init uses to pick a tab badge.
		InitScrollItem(0);
	}
	
	/// <summary>
	/// Raises the click tab militaly type1 event.
	/// </summary>
	private void OnClickTabMilitalyType1(GameObject go)
	{
		InitScrollItem(1);
	}

	/// <summary>
	/// Raises the click tab militaly type2 event.
	/// </summary>
	private void OnClickTabMilitalyType2(GameObject go)
	{
		InitScrollItem(2);
	}
	
	/// <summary>
	/// Raises the click tab etc event.
	/// </summary>
	private void OnClickTabEtc(GameObject go)
	{
		InitScrollItem(3);
	}

	/// <summary>
	/// Raises the click warehouse event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickWarehouse(GameObject go)
	{
		// Leaves for the warehouse scene with its facility tab preselected through the "tab"
		// parameter.
		SceneManager.ChangeScene(
			"warehouse",
			SceneManager.Type.Object,
			true,
			new KeyValuePair<string, object>(/** 倉庫タブ */ "tab", WarehouseView.Tab.Facility)
		);
	}

	/// <summary>
	/// Raises the click close event.
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnClickClose(GameObject go)
	{
		//NGUI破棄
		UIManager.ClearGroup("build_window_sub");
		
		// Stopping the step chain and disabling events ends both loading and item clicks on this
		// window.
		m_Proc.Func = null;
		SystemFunction.DisableEvents(gameObject);
	}
	
	/// <summary>
	/// Raises the opened window event.
	/// </summary>
	/// <param name="win">Window.</param>
	private void OpenedWindow(WindowBase win)
	{
		m_WindowOpened = true;
	}
	
	/// <summary>
	/// Raises the closed window event.
	/// </summary>
	/// <param name="win">Window.</param>
	private void ClosedWindow(WindowBase win)
	{
		//新規施設が0ならメインメニューの新規メッセージを消す
		if (ColonyDef.GetNewBldgList().Count <= 0 && SimMainUI.Instance != null) {
			// The main menu's new-facility marker is hidden only when no new facilities remain and
			// the main UI exists.
			SimMainUI.Instance.FarmBuildNewObject.SetActive(false);
		}

		// FinishedDelegate runs after every close, including the close that follows a build.
		if (m_FinishedDelegate != null) {
			m_FinishedDelegate();
		}
	}
	
	//--------------------------------------------------------------------
	//スクロール
	//--------------------------------------------------------------------
	/// <summary>
	/// Raises the after create item event.
	/// </summary>
	/// <param name="src">Src.</param>
	/// <param name="dst">Dst.</param>
	/// <param name="go">Go.</param>
	private void LoadItem(int src, int dst, GameObject go)
	{
		ColonyWindowBuildItem item = go.GetComponent<ColonyWindowBuildItem>();
		//先頭、後尾要素以外だったらボクセルをボクセルプールに戻す
		if (src != dst) {
			// src differs from dst when the scroll camera reuses an item for another index; the
			// models under its rotation node go back to the pool so GetBldg can find them by name
			// again.
			foreach (Transform child in go.transform.FindChild("transform_bldg/rotation")) {
				// Changing Transform.parent keeps world placement, so the local position, rotation
				// and scale are saved and restored to keep the model's local offsets under its new
				// parent.
				Vector3 pos = child.localPosition;
				Quaternion rot = child.localRotation;
				Vector3 scale = child.localScale;
				child.parent = m_BldgPoolRoot;
				child.localPosition = pos;
				child.localRotation = rot;
				child.localScale = scale;
			}
		} else {
			// Equal src and dst mark a newly placed item, which receives the draggable camera
			// once; this must happen before SetItem because the tutorial finger in Set reads that
			// camera.
			item.Init(m_DraggableCamera);
		}
		
		// dst indexes m_BldgList, whose count was passed to StartLoad in Load.
		SetItem(item, m_BldgList[dst]);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Init()
	{
		// Both checks return without changing Func, so Init is attempted again on the next frame
		// until the window is open and the connector data is fixed.
		if (!m_WindowOpened) {
			return;
		}

		if (!Connector.IsFixed) {
			return;
		}

		//イベント
		m_EventWarehouse.onClick = OnClickWarehouse;

		//リソース
		m_Resource.Set(PlayerContext.resource, Connector.GetTileInfoType(1000));

		//新規
		m_UnlockList = ColonyDef.GetNewBldgList();
		
		//NGUI読み込み
		UIManager.BeginGroup("build_window_sub");
		// Everything created between BeginGroup and EndGroup belongs to "build_window_sub", which
		// OnDestroy, OnClickClose and a build each clear in one call.
		m_WindowOver = UIManager.Instantiate(ColonyDef.GetPath(ColonyDef.Path.WinBld) + "over.prefab", "ui_fore").GetComponent<ColonyWindowBuildOver>();
		m_ScrollCamera = UIManager.InstantiateRoot(ColonyDef.GetPath(ColonyDef.Path.WinBld) + "scroll_root_2d.prefab").GetComponent<NGUIScrollCamera>();
		// From here on the scroll camera calls LoadItem whenever it places an item.
		m_ScrollCamera.ReplaceDelegate = LoadItem;
		m_BldgPoolRoot = m_ScrollCamera.transform.FindChild("bldg_pool");

		//ドラッグカメラ取得
		Transform cam = UIManager.GetUIObject("scroll_root_2d/scroll_camera").transform;
		m_DraggableCamera = cam.GetComponent<UIDraggableCamera>();

		//中央表示取得
		UIAnchor anc = UIManager.GetUIObject("scroll_root_2d/scroll_panel/anc_center").GetComponent<UIAnchor>();
		anc.uiCamera = UIManager.GetCamera("ui");
		
		//camのビューポート取得
		UIViewport viewport = cam.GetComponent<UIViewport>();
		// The visible scroll area is bounded by the overlay's ViewTL and ViewBR markers, measured
		// with the "ui_fore" camera.
		viewport.sourceCamera = UIManager.GetCamera("ui_fore");
		viewport.topLeft = m_WindowOver.ViewTL;
		viewport.bottomRight = m_WindowOver.ViewBR;
		
		//イベント登録
		m_WindowOver.EventProduct.onClick = OnClickTabProduction;
		m_WindowOver.EventMilitary1.onClick = OnClickTabMilitalyType1;
		m_WindowOver.EventMilitary2.onClick = OnClickTabMilitalyType2;
		m_WindowOver.EventEtc.onClick = OnClickTabEtc;
		
		//new表示
		foreach(int id in m_UnlockList)
		{
			// Each new facility lights the New badge of the tab that matches its category 0 to 3;
			// any other category lights no badge.
			SSvTownTileBaseData bldg = DataContext.GetColonyBldgData((short)id);
			switch (bldg.category) {
			case 0:
				m_WindowOver.ProductNewObject.SetActive(true);
				break;
			case 1:
				m_WindowOver.Military1NewObject.SetActive(true);
				break;
			case 2:
				m_WindowOver.Military2NewObject.SetActive(true);
				break;
			case 3:
				m_WindowOver.EtcNewObject.SetActive(true);
				break;
			}
		}
		
		//はみだしチェックメッセージ設定
		m_ScrollCamera.ScrollFirstSignObject = m_WindowOver.ScrollSignLeftObject;
		m_ScrollCamera.ScrollLastSignObject = m_WindowOver.ScrollSignRightObject;
		UIManager.EndGroup();
		
		//掘削チュートリアル抑制
		if (TutorialManager.IsColonyBuildRepair) {
			// During the repair tutorial the list cannot be dragged.
			m_DraggableCamera.enabled = false;
		}

		// Outside tutorials tab 0 loads first; in the repair tutorial tab 1 loads; in any other
		// tutorial no tab loads until one is clicked.
		if (!TutorialManager.IsTutorial) {
			InitScrollItem(0);
		} else if (TutorialManager.IsColonyBuildRepair) {
			InitScrollItem(1);
		}
	}

	/// <summary>
	/// 読み込み
	/// </summary>
	private void Load()
	{
		//アイテム削除
		if (m_CurrentTab != -1) {
			// When leaving a shown tab, its items are cleared, and its New badge fades to alpha 0
			// over 0.5 seconds if none of the refreshed new ids belongs to that tab; the badge is
			// faded, not deactivated.
			m_ScrollCamera.ClearItem();
			
			//ボタンのNew消す
			m_UnlockList = ColonyDef.GetNewBldgList();		//最新読み込んどく
			
			//子供にリンクしているので消せない
			Transform tab = UIManager.GetUIObject("over").transform.FindChild("tab");
			GameObject go = null;
			
			//現在のタブに新規が0だったら消す
			bool found = false;
			foreach(int id in m_UnlockList)
			{
				SSvTownTileBaseData bldg = DataContext.GetColonyBldgData((short)id);
				if (bldg.category != m_CurrentTab) {
					continue;
				}

				found = true;
				break;
			}
			
			//前のタブになければ消す
			if (!found) {
				switch (m_CurrentTab) {
				case 0:
					go = tab.FindChild("ckb_production/spr_new").gameObject;
					if(go.activeSelf) { TweenAlpha.Begin(go, 0.5f, 0.0f); }
					break;
				case 1:
					go = tab.FindChild("ckb_military_type_1/spr_new").gameObject;
					if(go.activeSelf) { TweenAlpha.Begin(go, 0.5f, 0.0f); }
					break;
				case 2:
					go = tab.FindChild("ckb_military_type_2/spr_new").gameObject;
					if(go.activeSelf) { TweenAlpha.Begin(go, 0.5f, 0.0f); }
					break;
				case 3:
					go = tab.FindChild("ckb_etc/spr_new").gameObject;
					if(go.activeSelf) { TweenAlpha.Begin(go, 0.5f, 0.0f); }
					break;
				default:
					break;
				}
			}
		}
		
		//施設情報取得
		m_BldgList.Clear();
		// m_BldgList receives the next tab's facilities with nonzero is_build in
		// DataContext.colonyBuilding order, and its index is the item index that LoadItem
		// receives.
		foreach (SSvTownTileBaseData cb in DataContext.colonyBuilding) {
			if (cb.is_build == 0) {
				//未建築
				continue;
			}

			if (cb.category != m_NextTab) {
				continue;
			}
			
			//建築済み
			m_BldgList.Add(cb);

			//新規見て
			int unlock = m_UnlockList.Find((int t) => { return t == cb.id; } );
			// Each listed facility's lookup result is passed to ColonyDef.RemoveNewBldg, so the
			// tab being opened can lose its badge when the player later leaves it.
			ColonyDef.RemoveNewBldg(unlock);
		}
		
		//読み込み開始
		m_LoadIndex = 0;
		// Example: a tab with 5 facilities calls StartLoad(5), and LoadBldg then walks indices 0
		// to 4 over the next 5 frames, creating a model only where one is missing.
		m_ScrollCamera.StartLoad(m_BldgList.Count);
		
		// m_CurrentTab is committed only here, so InitScrollItem compares against the tab whose
		// list was actually built.
		m_CurrentTab = m_NextTab;
		
		m_Proc.Func = LoadBldg;
	}
	
	/// <summary>
	/// 建物を読み込みます.
	/// </summary>
	private void LoadBldg()
	{
		//読み込み完了していない場合
		if (m_LoadIndex < m_BldgList.Count) {
			// Ids already in m_LoadedBldg, which GetBldg also fills, are skipped but still advance
			// m_LoadIndex.
			SSvTownTileBaseData bldg = m_BldgList[m_LoadIndex];
			
			//1読み込んで
			if (!m_LoadedBldg.Contains(bldg.id)) {
				//外部からの接触の可能性が無い瞬間だから徹底
				ColonyDef.CreateBldg(bldg, m_BldgPoolRoot);
				m_LoadedBldg.Add(bldg.id);
			}
			
			//2進めて
			m_LoadIndex++;
			
			//3終了判定
			if (m_LoadIndex >= m_BldgList.Count) {
				// After the last index the chain stops; with an empty list this line is never
				// reached and LoadBldg does nothing on each frame.
				m_Proc.Func = null;
			}
		}
	}
}
