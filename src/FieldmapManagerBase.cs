/*
 * Runs the dialogs and map effects of the battlefield map as an abstract Unity component that
 * subclasses extend. Three enum fields record which window is current on each of three stacked
 * layers. Public request methods only set flags; Update consumes them on the next frame and opens
 * or toggles the matching window, then closes any live instance whose layer no longer names it.
 * Each CreateDialog_ method builds a prefab through UIManager, wires its buttons to
 * FieldmapCommData requests, and adds a close handler that destroys the instance and resets its
 * layer. Virtual hooks supply coordinates, the UI, the pivot grid and the effect objects; Awake
 * must run before any effect list is touched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MasterDataTable;

/// <summary>
/// 戦場内共通処理クラス
/// </summary>
public abstract class FieldmapManagerBase : MonoBehaviour
{
	/// <summary>レイヤー用定数</summary>
	protected const int WINDOW_LAYER_0 = 1 << 0;
	/// <summary>
	/// Bit flags for CloseCurrentWindow, one per dialog layer.
	/// </summary>
	protected const int WINDOW_LAYER_1 = 1 << 1;
	protected const int WINDOW_LAYER_2 = 1 << 2;
	/// <summary>
	/// The combined mask is 1 | 2 | 4 = 7, so the default argument of CloseCurrentWindow resets all
	/// three layers. Passing WINDOW_LAYER_2 (4) resets only layer 2, which is how confirmation
	/// dialogs go back to the list underneath them.
	/// </summary>
	protected const int WINDOW_LAYER_ALL = WINDOW_LAYER_0 | WINDOW_LAYER_1 | WINDOW_LAYER_2;

	/// <summary>
	/// 表示ダイアログの定数
	/// </summary>
	protected enum DIALOG_LAYER0 {
		NONE,							// 非表示
		LANDSELECT_BUTTONS,				// 選択呼出し時の[確定]や[戻る]
	}
	/// <summary>
	/// Middle-layer windows. m_DispDialogLayer1 holds one value, so at most one of these counts as
	/// current at a time. Opening another one changes the value, and the Update sweep then closes
	/// the instance that was replaced. OTHER is set by OtherDialogSet while a cut-in plays; because
	/// it names no instance, every layer-1 window is closed by the sweep.
	/// </summary>
	protected enum DIALOG_LAYER1 {
		NONE,							// 非表示
		LAND_INFO,						// 拠点詳細
		FLEET_LIST,						// 出撃艦隊一覧
		UNIT_LIST,						// 出撃機体一覧
		MOVE_FLEET_LIST,				// 移動艦隊候補リスト
		MANAGE_SHIP,					// 艦隊管理
		DISCOVERY_NPC_LIST,				// 発見機体リスト
		MANAGE_NPC,						// NPC管理リスト	
		NPC_ENTRY_MEMBER,				// NPC参加メンバー一覧
		SELECT_FLEET_OR_NPC,			// [(集計中)拠点][艦隊][交戦結果]呼出リスト
		SORTIE_LIST,					// 出撃リスト
		SHORTCUTS,						// ショートカットウィンドウ
		UNIT_ASSIGN,					// 機体編成
		SITUATION,						// 戦局ウィンドウ
		CONFIRM_GET_CONTAINER,			// 補給物資パネル確認ダイアログ
		EFF_DISCOVERY_CAUTION,			// アラートポップアップ
		EFF_DISCOVERY_INFO_NPC,			// NPC発見情報ポップアップ
		QUEST,							// クエスト詳細ダイアログ
		RETURN,							// 戦場から拠点へ
		BINGO,							// ビンゴマップ
		BATTLE_QUICK_DETAIL,			// 簡易戦況画面
		OTHER
	}
	/// <summary>
	/// Top-layer confirmations and details opened over a layer-1 window. When shader quality is
	/// LOW, Update deactivates the current layer-1 window while any value other than NONE is set
	/// here.
	/// </summary>
	protected enum DIALOG_LAYER2 {
		NONE,							// 非表示
		CONFIRM_SORTIE,					// 機体出撃確認
		CONFIRM_REINFORCE,				// 機体増援確認
		CONFIRM_RETURN_FLEET,			// 艦隊帰還確認
		CONFIRM_DEPLOY_FLEET,			// 艦隊駐屯確認
		CAUTION,						// 注意文系ダイアログ
		NPC_OPEN_RANGE,					// NPC公開設定ダイアログ
		UNIT_DETAIL,					// 機体詳細	
		RENAME_LAND,					// 拠点クイック名前変更
	}

	/// <summary>
	/// Entries are pushed onto m_SelectGridMode, and the top entry decides what
	/// getDialogLandInfoType returns.
	/// </summary>
	public enum GRID_MODE
	{
		LAND_INFO,		// 拠点詳細
		FLEET_TARGET,	// 艦隊移動・駐屯拠点指定

		MAX,			// 最大数
	}

	/// <summary>
	/// Asset paths passed to UIManager.Instantiate or InstantiatePanel. The dialog and object paths
	/// are built from this base during static initialization, so the base must be declared before
	/// them.
	/// </summary>
	public static readonly string PREFAB_BASE_PATH = "Assets/Resources/Prefabs/Fieldmap/";
	public static readonly string PREFAB_DIALOG_PATH = PREFAB_BASE_PATH + "Dialogs/";
	public static readonly string PREFAB_OBJECT_PATH = PREFAB_BASE_PATH + "Objects/";

    // プレハブパス
    public static readonly string m_DialogLandInfoPrefab                    = PREFAB_DIALOG_PATH + "fielddialog_landinfo.prefab";
    public static readonly string m_DialogFleetListPrefab                   = PREFAB_DIALOG_PATH + "fielddialog_fleetlist.prefab";
    public static readonly string m_DialogUnitListPrefab                    = PREFAB_DIALOG_PATH + "fielddialog_unitlist.prefab";
    public static readonly string m_DialogMoveFleetListPrefab               = PREFAB_DIALOG_PATH + "fielddialog_movefleetlist.prefab";
    public static readonly string m_DialogManageShipPrefab                  = PREFAB_DIALOG_PATH + "fielddialog_fleet_management.prefab";
    public static readonly string m_DialogLandSelectButtonsPrefab           = PREFAB_DIALOG_PATH + "fielddialog_landselect_buttons.prefab";
    public static readonly string m_DialogDiscoveryNPCListPrefab            = PREFAB_DIALOG_PATH + "fielddialog_discovery_npc_list.prefab";
    public static readonly string m_DialogManageNPCPrefab                   = PREFAB_DIALOG_PATH + "fielddialog_management_npc.prefab";
    public static readonly string m_DialogNPCEntryMemberPrefab              = PREFAB_DIALOG_PATH + "fielddialog_npc_entry_member.prefab";
    public static readonly string m_DialogSortieListPrefab                  = PREFAB_DIALOG_PATH + "fielddialog_sortie_list.prefab";
    public static readonly string m_DialogShortcutsPrefab                   = PREFAB_DIALOG_PATH + "fielddialog_shortcuts.prefab";
    public static readonly string m_DialogUnitAssignPrefab                  = PREFAB_DIALOG_PATH + "fielddialog_unit_assign.prefab";
    public static readonly string m_DialogRenamePrefab                      = PREFAB_DIALOG_PATH + "fielddialog_rename_land.prefab";
    public static readonly string m_DialogSituationPrefab                   = PREFAB_DIALOG_PATH + "fielddialog_situation.prefab";
    public static readonly string m_DialogFinalSituationPrefab              = PREFAB_DIALOG_PATH + "fielddialog_situation_final.prefab";
    public static readonly string m_DialogConfirmGetContainerPrefab         = PREFAB_DIALOG_PATH + "fielddialog_confirm_get_container.prefab";
    public static readonly string m_DialogConfirmSortiePrefab               = PREFAB_DIALOG_PATH + "fielddialog_confirm_sortie.prefab";
    public static readonly string m_DialogConfirmReinforcePrefab            = PREFAB_DIALOG_PATH + "fielddialog_confirm_reinforce.prefab";
    public static readonly string m_DialogConfirmReturnFleetPrefab          = PREFAB_DIALOG_PATH + "fielddialog_confirm_return_fleet.prefab";
    public static readonly string m_DialogConfirmDeployFleetPrefab          = PREFAB_DIALOG_PATH + "fielddialog_confirm_deploy_fleet.prefab";
    public static readonly string m_DialogConfirmReturnPrefab               = PREFAB_DIALOG_PATH + "fielddialog_back_home.prefab";
    public static readonly string m_DialogCautionPrefab                     = PREFAB_DIALOG_PATH + "fielddialog_caution.prefab";
    public static readonly string m_DialogNPCOpenRangePrefab                = PREFAB_DIALOG_PATH + "fielddialog_npc_open_range.prefab";
    public static readonly string m_DialogUnitDetialPrefab                  = PREFAB_DIALOG_PATH + "fielddialog_unit_detail.prefab";
    public static readonly string m_DialogSelectFleetOrNPCPrefab            = PREFAB_DIALOG_PATH + "fielddialog_select_fleet_or_npc.prefab";

	/// <summary>
	/// Instantiated by CreateWallInvisible while the discovery radar plays, and destroyed by
	/// DeleteWallInvisible when the radar's end delegate runs.
	/// </summary>
	public static readonly string m_WallInvisiblePrefab						= PREFAB_BASE_PATH + "wall_invisible.prefab";
	/// <summary>
	/// Unlike the other prefabs, this path sits outside the fieldmap folder.
	/// </summary>
	public static readonly string m_DragDropViewPrefab						= "Assets/Resources/Prefabs/View/drag_drop.prefab";

	// Effects
	public static readonly string[] m_EffectDiscoveryCautionPrefab			= new string[] { PREFAB_OBJECT_PATH + "fieldmapeffect_sign_caution.prefab",
																					 PREFAB_OBJECT_PATH + "fieldmapeffect_sign_caution_event.prefab" };

	/// <summary>
	/// 表示用データ通信クラス
	/// </summary>
	public FieldmapCommData m_CommData = null;

	/// <summary>
	/// 外部リソースクラス
	/// </summary>
	public FieldmapResources m_Resources = null;

	/// <summary>
	/// 現在表示中ダイアログ
	/// </summary>
	protected DIALOG_LAYER0 m_DispDialogLayer0 = DIALOG_LAYER0.NONE;
	/// <summary>
	/// The single record of which window is current on each layer. Create methods assign a value
	/// before instantiating. Each close handler resets the value to NONE only when it still names
	/// its own window, so a window opened in between keeps its value.
	/// </summary>
	protected DIALOG_LAYER1 m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
	protected DIALOG_LAYER2 m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
	
	/// <summary>
	/// 戦列内で使用するダイアログのインスタンス
	/// </summary>
	protected GameObject m_DialogLandInfoInstance = null;			// 拠点詳細
	/// <summary>
	/// Each field holds at most one live GameObject, and null means not shown. SafeDestroyInstance
	/// nulls the field through ref, so the null checks in Update and in the Create methods stay
	/// accurate the moment an instance is destroyed.
	/// </summary>
	protected GameObject m_DialogConfirmSortieInstance = null;		// 機体出撃確認
	protected GameObject m_DialogConfirmReinforceInstance = null;	// 機体増援確認
	protected GameObject m_DialogConfirmDeployFleetInstance = null;	// 艦隊駐屯確認
	protected GameObject m_DialogConfirmReturnFleetInstance = null;	// 艦隊帰還確認
	protected GameObject m_DialogConfirmGetContainerInstance = null;// 物資取得確認
	protected GameObject m_DialogCautionInstance = null;			// 注意文ダイアログ
	protected GameObject m_DialogFleetListInstance = null;			// 出撃両艦隊一覧
	protected GameObject m_DialogUnitListInstance = null;			// 出撃両機体一覧
	protected GameObject m_DialogMoveFleetListInstance = null;		// 移動艦隊候補リスト
	protected GameObject m_DialogManageShipInstance = null;			// 艦隊管理
	protected GameObject m_DialogLandSelectButtonsInstance = null;	// [確定]や[戻る]
	protected GameObject m_DialogDiscoveryNPCListInstance = null;	// 発見機体リスト
	protected GameObject m_DialogManageNPCInstance = null;			// NPC管理リスト	
	protected GameObject m_DialogNPCEntryMemberInstance = null;		// NPC参加メンバー一覧
	protected GameObject m_DialogNPCOpenRangeInstance = null;		// NPC公開設定ダイアログ
	protected GameObject m_DialogUnitDetialInstance = null;			// 機体詳細
	protected GameObject m_DialogSelectFleetOrNPCInstance = null;	// [(集計中)拠点][艦隊][交戦結果]呼出リスト
	protected GameObject m_DialogSortieListInstance = null;			// 出撃リスト
	protected GameObject m_DialogShortcutsInstance = null;			// ショートカットウィンドウ
	protected GameObject m_DialogUnitAssignInstance = null;			// 機体編成
	protected GameObject m_DialogRenameInstance = null;				// 拠点クイック名前変更
	protected GameObject m_DialogSituationInstance = null;			// 戦局ウィンドウ
	protected GameObject m_DialogQuestInstance = null;				// クエスト詳細
	protected GameObject m_DialogReturnInstance = null;				// 戦場から拠点へ
	protected GameObject m_DialogBingoInstance = null;				// ビンゴマップ
	protected GameObject m_DialogBattleQuickDetailInstane = null;	// 簡易戦況
	
	/// <summary>
	/// 戦場内で使用するエフェクトのインスタンス
	/// </summary>
	protected GameObject m_EffectDiscoveryCautionInstance = null;	// 発見時の警告サイン
	protected GameObject m_EffectDiscoveryInfoNPCInstance = null;	// 発見したNPC情報
	/// <summary>
	/// Every list is created in Awake. The matching Create… method destroys the contents and clears
	/// the list before asking the subclass hook to add fresh objects. OnDestroy destroys whatever
	/// is left.
	/// </summary>
	protected List<GameObject> m_EffectUnitMovementInstanceList = null;		// 出撃機体
	protected List<GameObject> m_EffectTransitionMarkerInstanceList = null;	// 艦隊移動
	protected List<GameObject> m_EffectReinforcementMarkerInstanceList = null;	// 増援機体
	protected List<GameObject> m_EffectDestroyedPointInstanceList = null;	// 消滅拠点
	protected List<GameObject> m_EffectBattleReportInstanceList = null;		// 交戦結果
	protected List<GameObject> m_UserInfoPlateList = null;					// ユーザー拠点
	protected List<GameObject> m_TowerMarkerList = null;					// タワー

	// 発見物インスタンス
	protected Dictionary<int, List<GameObject>> m_EffectDiscoveryInstanceDic = null;

	/// <summary>
	/// 戦場内で使用するシステムダイアログのインスタンス
	/// </summary>
	protected GameObject m_WallInvisibleInstance = null;		// 見えない壁(入力禁止)
	/// <summary>
	/// Created together with the unit assign dialog, whose close handler deletes it.
	/// </summary>
	protected GameObject m_DragDropViewInstance = null;			// ドラッグ＆ドロップ表示

	/// <summary>
	/// Set together by the registerJumpGrid setter. The next Update opens the shortcut naming
	/// dialog for the stored grid and then lowers the flag.
	/// </summary>
	protected bool m_RegisterJumpRequest = false;
	protected FieldDef.Grid m_RegisterJumpGrid = new FieldDef.Grid(0, 0);

	/// <summary>
	/// -1 means no pending delete. Any value of 0 or more is passed to DeleteShortcut on the next
	/// Update and then reset to -1.
	/// </summary>
	protected int m_DeleteJumpGridIndex = -1;

	/// <summary>
	/// Awake seeds the stack with LAND_INFO, and PushSelectGridMode and PopSelectGridMode are used
	/// in pairs around the fleet-target selection. The base entry must stay on the stack, because
	/// selectGridMode calls Peek, which throws on an empty Stack.
	/// </summary>
	protected Stack<GRID_MODE> m_SelectGridMode = new Stack<GRID_MODE>();

	/// <summary>
	/// Returned by the default PivotGrid, so comm requests get grid (0, 0) unless a subclass
	/// overrides the property.
	/// </summary>
	protected FieldDef.Grid m_DummyPivotGrid = new FieldDef.Grid(0, 0);

	// 戻るボタン時に呼び出すデリゲート
	protected Action m_LastBackDelegate = null;
	/// <summary>
	/// Subclasses move the map view to a grid. The NPC management dialog calls it with closeWindow
	/// set to true.
	/// </summary>
	public abstract void JumpToGrid( FieldDef.Grid grid, bool closeWindow );

	/// <summary>
	/// Write-only. Storing a grid queues a shortcut registration instead of opening the dialog from
	/// the caller's context.
	/// </summary>
	public FieldDef.Grid registerJumpGrid
	{
		set
		{
			this.m_RegisterJumpGrid = value;
			this.m_RegisterJumpRequest = true;
		}
	}

	/// <summary>
	/// Write-only. Storing an index queues DeleteShortcut for the next Update.
	/// </summary>
	public int deleteJumpGridIndex
	{
		set
		{
			this.m_DeleteJumpGridIndex = value;
		}
	}

	/// <summary>戦局ダイアログ要求フラグ</summary>
	private bool m_SortieListRequest = false;
	/// <summary>
	/// These flags are raised by the public request methods and lowered in Update. While
	/// m_SortieListRequest is set, m_SortieEnemyAlert chooses the ENEMY mode for the sortie list.
	/// </summary>
	private bool m_SortieEnemyAlert = false;
	private bool m_ShortcutsRequest = false;
	private bool m_UnitAssignRequest = false;
	/// <summary>
	/// Grid passed to SetupDialog_UnitAssign. Update copies it and nulls it before sending the
	/// request.
	/// </summary>
	protected FieldDef.Grid m_UnitAssignRequestGrid = null;
	private bool m_SituationRequest = false;
	/// <summary>
	/// Raised by SituationRequest and lowered only inside the RequestSituation response. Until
	/// then, further SituationRequest calls are ignored together with their delegates.
	/// </summary>
	private bool m_SituationRequestBusy = false;
	private bool m_QuestRequest = false;
	private bool m_ReturnRequest = false;
	private bool m_BingoRequest = false;
	private bool m_BattleQuickDetailRequest = false;

	/// <summary>現要求完了時に呼び出すデリゲート</summary>
	private Action m_SortieListOpenedDelegate = null;
	/// <summary>
	/// Combined with +=, so several requests made before one Update all run their delegates once.
	/// The field is then nulled.
	/// </summary>
	private Action m_ShortcutsOpenedDelegate = null;
	private Action m_UnitAssignOpenedDelegate = null;
	private Action m_SituationOpenedDelegate = null;
	private Action m_QuestOpenedDelegate = null;

	/// <summary>
	/// Read-only for outside code; only SituationRequest can raise this flag.
	/// </summary>
	public bool situationRequest			{ get { return this.m_SituationRequest; } }
	public bool bingoRequest				{ get { return this.m_BingoRequest; } set { this.m_BingoRequest = value; } }
	public bool returnRequest				{ get { return this.m_ReturnRequest; } set { this.m_ReturnRequest = value; } }
	public bool battleQuickDetailRequest	{ get { return this.m_BattleQuickDetailRequest; } set { this.m_BattleQuickDetailRequest = value; } }

	/// <summary>
	/// Current grid selection mode, read from the top of the stack without removing it.
	/// </summary>
	public GRID_MODE selectGridMode {
		get {
			return m_SelectGridMode.Peek();
		}
	}
	/// <summary>
	/// Set by the departure fleet list just before FLEET_TARGET mode is pushed, recording the ship
	/// chosen to depart.
	/// </summary>
	public SSvBattleShipBaseData currentShipBaseData {
		get; set;
	}

	/// <summary>
	/// Create methods invoke WindowOpenedDelegate only when their layer was NONE before, and close
	/// handlers invoke WindowClosedDelegate only when their layer ends up NONE. Together they mark
	/// the start and end of a window session on a layer rather than every swap between windows.
	/// </summary>
	public Action WindowOpenedDelegate { get; set; }
	public Action WindowClosedDelegate { get; set; }
	/// <summary>
	/// The base returns null. Tutorial hooks in the callbacks check for null before calling into
	/// the UI.
	/// </summary>
	protected virtual FieldmapUI	UI						{ get { return null; } }
	/// <summary>
	/// Reads through m_Resources, so m_Resources must be assigned before any dialog that uses
	/// WarInfo is built.
	/// </summary>
	public            SSvWarInfo	WarInfo					{ get { return this.m_Resources.WarInfo; } }
	/// <summary>
	/// Invoked at the start of every Update. UpdateAssignUnitList removes itself from this delegate
	/// once its request is accepted.
	/// </summary>
	protected         Action		NextUpdateDelegate		{ get; set; }

	/// <summary>
	/// Passed to every movement, sortie and deploy request. Subclasses override it to give the
	/// current view's pivot.
	/// </summary>
	protected virtual FieldDef.Grid PivotGrid { get { return m_DummyPivotGrid; } }

	/// <summary>
	/// Inherited Awake
	/// </summary>
	protected virtual void Awake()
	{
		// The effect lists must exist before OnDestroy or any Create… effect method iterates them.
		this.m_EffectUnitMovementInstanceList     = new List<GameObject>( );
		this.m_EffectTransitionMarkerInstanceList = new List<GameObject>( );
		this.m_EffectReinforcementMarkerInstanceList = new List<GameObject>();
		this.m_EffectDestroyedPointInstanceList   = new List<GameObject>( );
		this.m_EffectBattleReportInstanceList     = new List<GameObject>( );
		this.m_UserInfoPlateList                  = new List<GameObject>();
		this.m_TowerMarkerList                    = new List<GameObject>();
		this.m_EffectDiscoveryInstanceDic         = new Dictionary<int, List<GameObject>>( );

		// Clearing and pushing LAND_INFO gives selectGridMode a value from the first frame, so
		// getDialogLandInfoType has a mode to switch on.
		this.m_SelectGridMode.Clear();
		this.m_SelectGridMode.Push( GRID_MODE.LAND_INFO );
	}

	/// <summary>
	/// Inherited Start
	/// </summary>
	protected virtual void Start()
	{
		// All layers start empty, so the Update sweep closes nothing until a window is opened.
		this.m_DispDialogLayer0 = DIALOG_LAYER0.NONE;
		this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
		this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;

		// Subscribes to the enemy alert click. The instance is dereferenced without a check, so
		// SimMainUI must exist when Start runs. OnDestroy removes the handler.
		SimMainUI simMain = SimMainUI.Instance;
		simMain.EnemyAlertClickedDelegate += this.OpenDialogEnemySortie;
	}

	/// <summary>
	/// Inherited Update
	/// </summary>
	protected virtual void Update()
	{
		// Update runs in a fixed order: the queued delegate, the shortcut add and delete, the
		// window request flags, the low-quality visibility pass, and finally the sweep that closes
		// every instance whose layer no longer names it.
		if ( this.NextUpdateDelegate != null ) {
			this.NextUpdateDelegate( );
		}

		// ショートカット更新
		if( this.m_RegisterJumpRequest ) {
			// Opens the naming dialog for the queued grid. The flag is lowered afterwards, so one
			// registration is handled per set.
			this.AddShortcut( m_RegisterJumpGrid );
			m_RegisterJumpRequest = false;
		}
		if ( this.m_DeleteJumpGridIndex >= 0 ) {
			this.DeleteShortcut( m_DeleteJumpGridIndex );
			m_DeleteJumpGridIndex = -1;
		}

		// 出撃リスト更新
		if ( this.m_SortieListRequest ) {
			// A request toggles the list. If the list exists, CloseCurrentWindow resets the
			// layers, and the sweep later in this same Update sees layer 1 is no longer
			// SORTIE_LIST and closes the instance.
			if ( this.m_DialogSortieListInstance != null ) {
				this.CloseCurrentWindow( );
			}
			else {
				// A request made with isAlert true opens the list in ENEMY mode. The alert flag is
				// lowered afterwards, so the next plain request gets NONE.
				FieldmapDialogSortieList.MODE mode = m_SortieEnemyAlert ? FieldmapDialogSortieList.MODE.ENEMY : FieldmapDialogSortieList.MODE.NONE;
				this.CreateDialog_SortieList( mode );
				this.ClearCurrentCursor();
			}
            // The opened delegate runs whether the window was just opened or just closed.
            if ( this.m_SortieListOpenedDelegate != null ) {
                this.m_SortieListOpenedDelegate();
            }
			this.m_SortieListRequest = false;
			this.m_SortieListOpenedDelegate = null;
			this.m_SortieEnemyAlert = false;
        }

		// ショートカット更新
		if ( this.m_ShortcutsRequest ) {
			// Same toggle as the sortie list: a second request closes the shortcut window through
			// the sweep.
			if ( this.m_DialogShortcutsInstance != null ) {
				this.CloseCurrentWindow( );
			} else {
				this.CreateDialog_Shortcuts();
				this.ClearCurrentCursor();
			}
            if ( this.m_ShortcutsOpenedDelegate != null ) {
                this.m_ShortcutsOpenedDelegate();
            }
			this.m_ShortcutsRequest = false;
			this.m_ShortcutsOpenedDelegate = null;
        }

		// ユニット編成更新
		if ( this.m_UnitAssignRequest ) {
			// Only an absent dialog is created. The requested grid is copied to a local first so
			// the response lambda still has it after the field is nulled.
			if ( this.m_DialogUnitAssignInstance == null ) {
				var reqGrid = m_UnitAssignRequestGrid;
				m_UnitAssignRequestGrid = null;

				// The response callback fills the dialog whether or not the request succeeded. The
				// dialog itself is created only when the request is accepted; otherwise every flag
				// stays raised and Update tries again next frame.
				if ( this.m_CommData.RequestGetUnitAssignStatus( (success) => {
					this.SetupDialog_UnitAssign( reqGrid );
				}) ) {
					this.CreateDialog_UnitAssign();
					if ( this.m_UnitAssignOpenedDelegate != null ) {
						this.m_UnitAssignOpenedDelegate();
					}
					this.ClearCurrentCursor();
					this.m_UnitAssignRequest = false;
					this.m_UnitAssignRequestGrid = null;
					this.m_UnitAssignOpenedDelegate = null;
				}
			} else {
				m_UnitAssignRequest = false;
				m_UnitAssignRequestGrid = null;
			}
        }

		// 戦局ダイアログ更新
		if ( this.m_SituationRequest ) {
			// An accepted request creates the dialog at once, and the response fills it on
			// success. The response always lowers m_SituationRequestBusy, so a failed fetch still
			// allows a new request. A refused request leaves the flag raised for the next frame.
			if ( this.m_CommData.RequestSituation( (success) => {
				m_SituationRequestBusy = false;
				if ( success ) {
					this.SetupDialog_Situation();
				}
			}) ) {
				this.CreateDialog_Situation();
                if ( this.m_SituationOpenedDelegate != null ) {
                    this.m_SituationOpenedDelegate();
                }
				this.m_SituationRequest = false;
				this.m_SituationOpenedDelegate = null;
            }
        }

		// クエスト
		if ( this.m_QuestRequest ) {
			// Toggles the quest dialog. The cursor is cleared only when CreateDialog_Quest reports
			// that a quest existed and its dialog opened.
			if ( this.m_DialogQuestInstance != null ) {
				this.CloseCurrentWindow();
			}
			else {
				if ( this.CreateDialog_Quest( ) ) {
					this.ClearCurrentCursor( );
				}
			}

			// As with the other toggles, the delegate runs in either branch.
			if ( this.m_QuestOpenedDelegate != null ) {
				this.m_QuestOpenedDelegate( );
			}

			this.m_QuestRequest = false;
			this.m_QuestOpenedDelegate = null;
        }


		// 拠点に戻る確認ダイアログ
		if ( this.m_ReturnRequest ) {
			// Toggles the return-home confirmation.
			if ( this.m_DialogReturnInstance != null ) {
				this.CloseCurrentWindow();
			}
			else {
				this.CreateDialog_Return();
				this.ClearCurrentCursor();
			}
			this.m_ReturnRequest = false;
        }
		
		// ビンゴマップ
		if( this.m_BingoRequest ) {
			// Toggles the bingo map.
			if( this.m_DialogBingoInstance != null ) {
				this.CloseCurrentWindow();
			}
			else {
				this.CreateDialog_Bingo();
				this.ClearCurrentCursor();
			}
			this.m_BingoRequest = false;
		}
		
		//簡易戦況
		if( this.m_BattleQuickDetailRequest ) {
			// Toggles the quick battle overview.
			if( this.m_DialogBattleQuickDetailInstane != null ) {
				this.CloseCurrentWindow();
			}
			else {
				this.CreateDialog_BattleQuickDetail();
				this.ClearCurrentCursor();
			}
			this.m_BattleQuickDetailRequest = false;
		}
		
		// At LOW shader quality the current layer-1 window is deactivated while a layer-2 dialog
		// is up and reactivated once layer 2 is NONE. For example, opening CONFIRM_SORTIE over
		// UNIT_LIST hides the unit list until the confirmation closes.
		if ( OptionContext.shaderQuality == OptionContext.SHADER_QUALITY.LOW ) {

			// ２階層は出てない。 UIのアクティブ状態をセットする。
			bool dialogNoneLayer2 = ( this.m_DispDialogLayer2 == DIALOG_LAYER2.NONE );
			// Only the instance named by the current layer-1 value is toggled. The others are
			// handled by the sweep below.
			switch ( this.m_DispDialogLayer1 ) {
			case DIALOG_LAYER1.LAND_INFO: if ( this.m_DialogLandInfoInstance != null ) m_DialogLandInfoInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.FLEET_LIST: if ( this.m_DialogFleetListInstance != null ) m_DialogFleetListInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.UNIT_LIST: if ( this.m_DialogUnitListInstance != null ) m_DialogUnitListInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.MOVE_FLEET_LIST: if ( this.m_DialogMoveFleetListInstance != null ) m_DialogMoveFleetListInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.MANAGE_SHIP: if ( this.m_DialogManageShipInstance != null ) m_DialogManageShipInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.DISCOVERY_NPC_LIST: if ( this.m_DialogDiscoveryNPCListInstance != null ) m_DialogDiscoveryNPCListInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.MANAGE_NPC: if ( this.m_DialogManageNPCInstance != null ) m_DialogManageNPCInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.NPC_ENTRY_MEMBER: if ( this.m_DialogNPCEntryMemberInstance != null ) m_DialogNPCEntryMemberInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.SELECT_FLEET_OR_NPC: if ( this.m_DialogSelectFleetOrNPCInstance != null ) m_DialogSelectFleetOrNPCInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.SORTIE_LIST: if ( this.m_DialogSortieListInstance != null ) m_DialogSortieListInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.SHORTCUTS: if ( this.m_DialogShortcutsInstance != null ) m_DialogShortcutsInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.UNIT_ASSIGN: if ( this.m_DialogUnitAssignInstance != null ) m_DialogUnitAssignInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.SITUATION: if ( this.m_DialogSituationInstance != null ) m_DialogSituationInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.CONFIRM_GET_CONTAINER: if ( this.m_DialogConfirmGetContainerInstance != null ) m_DialogConfirmGetContainerInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.QUEST: if ( this.m_DialogQuestInstance != null ) m_DialogQuestInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.RETURN: if ( this.m_DialogReturnInstance != null ) m_DialogReturnInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.BINGO: if ( this.m_DialogBingoInstance != null ) m_DialogBingoInstance.SetActive( dialogNoneLayer2 ); break;
			case DIALOG_LAYER1.BATTLE_QUICK_DETAIL: if ( this.m_DialogBattleQuickDetailInstane != null ) m_DialogBattleQuickDetailInstane.SetActive( dialogNoneLayer2 ); break;
			}
		}

		// From here on, each instance whose layer value has moved on is closed. It is activated
		// first, as the existing comments say, and then closed through WindowBase, whose
		// ClosedDelegate destroys it and nulls the field. Because this runs every frame, changing
		// a layer value, for example with CloseCurrentWindow, is enough to close the window.
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.LAND_INFO
		  && this.m_DialogLandInfoInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			m_DialogLandInfoInstance.SetActive( true );
			// The land info dialog carries WindowBase on its root, so GetComponent is used. Most
			// other dialogs are searched with GetComponentInChildren.
			WindowBase wb = this.m_DialogLandInfoInstance.GetComponent<WindowBase>();
			wb.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.FLEET_LIST
		  && this.m_DialogFleetListInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogFleetListInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogFleetListInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.UNIT_LIST
		  && this.m_DialogUnitListInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogUnitListInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogUnitListInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.MOVE_FLEET_LIST
		  && this.m_DialogMoveFleetListInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogMoveFleetListInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogMoveFleetListInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.MANAGE_SHIP
		  && this.m_DialogManageShipInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogManageShipInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogManageShipInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// The select buttons are a panel without a WindowBase, so they are destroyed directly
		// instead of closed.
		if ( this.m_DispDialogLayer0 != DIALOG_LAYER0.LANDSELECT_BUTTONS
		  && this.m_DialogLandSelectButtonsInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			// 閉じる時はDestroyで。
			this.SafeDestroyInstance( ref m_DialogLandSelectButtonsInstance );
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.DISCOVERY_NPC_LIST
		  && this.m_DialogDiscoveryNPCListInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			m_DialogDiscoveryNPCListInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogDiscoveryNPCListInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.MANAGE_NPC
		  && this.m_DialogManageNPCInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogManageNPCInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogManageNPCInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.NPC_ENTRY_MEMBER
		  && this.m_DialogNPCEntryMemberInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			m_DialogNPCEntryMemberInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogNPCEntryMemberInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// NPC open range lives on layer 2, so it is compared with m_DispDialogLayer2.
		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.NPC_OPEN_RANGE
		  && this.m_DialogNPCOpenRangeInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			m_DialogNPCOpenRangeInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogNPCOpenRangeInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.SELECT_FLEET_OR_NPC
		  && this.m_DialogSelectFleetOrNPCInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogSelectFleetOrNPCInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogSelectFleetOrNPCInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// Closing through WindowBase fires the ClosedDelegate set in CreateDialog_SortieList,
		// which destroys the instance.
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.SORTIE_LIST
		  && this.m_DialogSortieListInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			// 閉じる時はDestroyで。
			this.m_DialogSortieListInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogSortieListInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.SHORTCUTS
		  && this.m_DialogShortcutsInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			// 閉じる時はDestroyで。
			this.m_DialogShortcutsInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogShortcutsInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.UNIT_ASSIGN
		  && this.m_DialogUnitAssignInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogUnitAssignInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogUnitAssignInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// The rename dialog also carries WindowBase on its root. Its handler resets layer 2 and
		// may fire WindowClosedDelegate.
		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.RENAME_LAND
		  && this.m_DialogRenameInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogRenameInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogRenameInstance.GetComponent<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.SITUATION
		  && this.m_DialogSituationInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogSituationInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogSituationInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.CONFIRM_SORTIE
		  && this.m_DialogConfirmSortieInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogConfirmSortieInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogConfirmSortieInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.CONFIRM_REINFORCE
		  && this.m_DialogConfirmReinforceInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogConfirmReinforceInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogConfirmReinforceInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.CONFIRM_DEPLOY_FLEET
		  && this.m_DialogConfirmDeployFleetInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogConfirmDeployFleetInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogConfirmDeployFleetInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.CONFIRM_RETURN_FLEET
		  && this.m_DialogConfirmReturnFleetInstance != null )
		{
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogConfirmReturnFleetInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogConfirmReturnFleetInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.CAUTION
		  && this.m_DialogCautionInstance != null ) {
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogCautionInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogCautionInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// The supply container confirmation is a panel built with InstantiatePanel and is
		// destroyed directly.
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.CONFIRM_GET_CONTAINER
		  && this.m_DialogConfirmGetContainerInstance != null ) {
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			// 閉じる時はDestroyで。
			this.SafeDestroyInstance( ref m_DialogConfirmGetContainerInstance );
		}
		
		if ( this.m_DispDialogLayer2 != DIALOG_LAYER2.UNIT_DETAIL
		  && this.m_DialogUnitDetialInstance != null ) {
			// 必ずディアクティブにするアクティブの場合には、Awakeが呼ばれる可能性があるので。
			this.m_DialogUnitDetialInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogUnitDetialInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}

		// クエスト、戦線復帰、ビンゴマップは、AWAKEされない可能性があるので強制Deactive
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.QUEST
		  && this.m_DialogQuestInstance != null ) {
			// Activated first so that its WindowBase can run Close.
			m_DialogQuestInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogQuestInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.RETURN
		  && this.m_DialogReturnInstance != null ) {
			m_DialogReturnInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogReturnInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.BINGO
		  && this.m_DialogBingoInstance != null ) {
			m_DialogBingoInstance.SetActive( true );
			WindowBase dialogWB = this.m_DialogBingoInstance.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}
		// The quick overview is closed the same way. Its close handler only resets layer 1.
		if ( this.m_DispDialogLayer1 != DIALOG_LAYER1.BATTLE_QUICK_DETAIL
		  && this.m_DialogBattleQuickDetailInstane != null ) {
			m_DialogBattleQuickDetailInstane.SetActive( true );
			WindowBase dialogWB = this.m_DialogBattleQuickDetailInstane.GetComponentInChildren<WindowBase>();
			dialogWB.Close();
		}
	}

	/// <summary>
	/// Inherited Destroy
	/// </summary>
	protected virtual void OnDestroy( )
	{
		// 閉じる時は即時Destroyで。 (既にインスタンス無しでも呼ぶ通り）

		this.SafeDestroyInstance(ref m_DialogBattleQuickDetailInstane);	//簡易戦況画面
		// SafeDestroyInstance ignores fields that are already null, so each field can be listed
		// here whether or not its window is open.
		this.SafeDestroyInstance(ref m_DialogBingoInstance);				//ビンゴマップ
		this.SafeDestroyInstance(ref m_DialogReturnInstance);				//戦線復帰画面
		this.SafeDestroyInstance(ref m_DialogQuestInstance);				//クエスト詳細
		this.SafeDestroyInstance( ref m_DialogLandInfoInstance );			//拠点情報
		this.SafeDestroyInstance( ref m_DialogFleetListInstance );			//艦隊一覧
		this.SafeDestroyInstance( ref m_DialogUnitListInstance );			//ユニット一覧
		this.SafeDestroyInstance( ref m_DialogMoveFleetListInstance );		//移動ユニット一覧
		this.SafeDestroyInstance( ref m_DialogManageShipInstance );			//艦隊管理
		this.SafeDestroyInstance( ref m_DialogLandSelectButtonsInstance );	//[確定]や[戻る]
		this.SafeDestroyInstance( ref m_DialogDiscoveryNPCListInstance );	//発見NPCリスト
		this.SafeDestroyInstance( ref m_DialogManageNPCInstance );			//管理NPCリスト
		this.SafeDestroyInstance( ref m_DialogNPCEntryMemberInstance );		//NPC参加メンバーリスト
		this.SafeDestroyInstance( ref m_DialogNPCOpenRangeInstance );		//NPC公開設定
		this.SafeDestroyInstance( ref m_DialogSelectFleetOrNPCInstance );	//[(集計中)拠点][艦隊][交戦結果]呼出リスト
		this.SafeDestroyInstance( ref m_DialogSortieListInstance );			//出撃リスト初期化
		this.SafeDestroyInstance( ref m_DialogShortcutsInstance );			//ショートカット初期化
		this.SafeDestroyInstance( ref m_DialogUnitAssignInstance );			//ユニット編成
		this.SafeDestroyInstance( ref m_DialogRenameInstance );				//拠点クイック名前変更
		this.SafeDestroyInstance( ref m_DialogSituationInstance );			//戦局
		this.SafeDestroyInstance( ref m_DialogConfirmSortieInstance );		//機体出撃確認
		this.SafeDestroyInstance( ref m_DialogConfirmReinforceInstance );	//機体増援確認
		this.SafeDestroyInstance( ref m_DialogConfirmDeployFleetInstance );	//艦隊駐屯確認
		this.SafeDestroyInstance( ref m_DialogConfirmReturnFleetInstance );	//艦隊帰還確認
		this.SafeDestroyInstance( ref m_DialogCautionInstance );			//NPC注意文
		this.SafeDestroyInstance( ref m_DialogConfirmGetContainerInstance );//物資取得確認
		this.SafeDestroyInstance( ref m_DialogUnitDetialInstance );			//機体詳細
		this.SafeDestroyInstance( ref m_WallInvisibleInstance );			//見えないかべ

		// 関連オブジェクト削除
		foreach ( var iter in this.m_EffectUnitMovementInstanceList ) {
			Destroy( iter );
		}

		// Each list is cleared after its objects are destroyed, so nothing later refers to
		// destroyed objects.
		this.m_EffectUnitMovementInstanceList.Clear( );

		foreach ( var iter in this.m_EffectTransitionMarkerInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectTransitionMarkerInstanceList.Clear( );

		foreach ( var iter in this.m_EffectReinforcementMarkerInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectReinforcementMarkerInstanceList.Clear();

		foreach ( var iter in this.m_EffectDestroyedPointInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectDestroyedPointInstanceList.Clear( );

		foreach ( var iter in this.m_EffectBattleReportInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectBattleReportInstanceList.Clear( );

		foreach ( var iter in this.m_UserInfoPlateList ) {
			Destroy( iter );
		}

		this.m_UserInfoPlateList.Clear( );

		foreach ( var iter in this.m_TowerMarkerList ) {
			Destroy( iter );
		}

		this.m_TowerMarkerList.Clear( );

		// Discovery objects are grouped by field id, so both the lists and the dictionary must be
		// emptied.
		foreach ( var iter1 in this.m_EffectDiscoveryInstanceDic.Values ) {
			foreach ( var iter2 in iter1 ) {
				Destroy( iter2 );
			}
		}

		this.m_EffectDiscoveryInstanceDic.Clear( );

		SimMainUI simMain = SimMainUI.Instance;
		// Guarded by a null check, unlike Start, so teardown continues when no SimMainUI instance
		// remains.
		if ( simMain != null ) simMain.EnemyAlertClickedDelegate -= this.OpenDialogEnemySortie;

	}

	/// <summary>
	/// Takes the field by ref so the caller's field becomes null at once. Unity's Destroy completes
	/// at the end of the frame, so nulling now keeps same-frame null checks accurate. Unity's
	/// overloaded != also treats an already destroyed object as null, so a second call does
	/// nothing.
	/// </summary>
	public void SafeDestroyInstance( ref GameObject instance )
	{
		if ( instance != null ) {
			Destroy( instance );
			instance = null;
		}
	}

	//場内使用のエラーダイアログ
	public static GameObject OpenSimpleDialog( string message, Action cbOK )
	{
		// cbOK is passed in both callback slots, so either way of closing the simple dialog runs
		// the same action. Both dialogs are opened on the "overlay" layer.
		return SimpleDialog.Open( message, "overlay", null, null, cbOK, cbOK );
	}
	public static GameObject OpenConfirmDialog( string message, Action cbOK, Action cbCancel )
	{
		// cbCancel fills two callback slots and cbOK sits between them, so the dialog has one
		// positive action and two routes to cancel.
		return ConfirmDialog.Open( message, "overlay", null, null, cbCancel, cbOK, cbCancel );
	}
	public static void OpenErrorDialog( string message, Action cbClose )
	{
		// Routed through ErrorDialogManager instead of opening a dialog directly. cbClose is the
		// only callback passed.
		ErrorDialogManager.RequestSimple( message, "overlay", null, cbClose, null, null );
	}

	/// <summary>
	/// Coordinate conversions return zeros in the base. Subclasses override them with the real map
	/// geometry. CreateDialog_SelectFleetOrNPC uses Grid2Screen to center the land info dialog,
	/// which gets (0, 0) without an override.
	/// </summary>
	public virtual void World2Grid( float wx, float wy, out int gc, out int gr )
	{
		gc = gr = 0;
	}
	public virtual void Grid2World( int gc, int gr, out float wx, out float wy )
	{
		wx = wy = 0.0f;
	}

	public virtual void Screen2World( float sx, float sy, out float wx, out float wy )
	{
		wx = wy = 0.0f;
	}
	public virtual void World2Screen( float wx, float wy, out float sx, out float sy )
	{
		sx = sy = 0.0f;
	}

	public virtual void Screen2Grid( float sx, float sy, out int gc, out int gr )
	{
		gc = gr = 0;
	}

	public virtual void Grid2Screen( int gc, int gr, out float sx, out float sy )
	{
		sx = sy = 0.0f;
	}

	/// <summary>
	/// No-op in the base. Callers pass unit-move and transition completion times after each
	/// successful request.
	/// </summary>
	public virtual void SetReloadTimeIfUpdating( long time )
	{
	}

	/// <summary>
	/// Returns false in the base, so OpenDialogEnemySortie opens nothing unless a subclass sends a
	/// real request and returns true.
	/// </summary>
	public virtual bool CommFieldMap( Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null )
	{
		return false;
	}

	/// <summary>
	/// Wraps cut-in playback. Setting OTHER makes the sweep close whatever layer-1 window was open,
	/// because OTHER matches no instance. Passing false returns layer 1 to NONE once the cut-in
	/// ends.
	/// </summary>
	public void OtherDialogSet( bool act ) {
		if( act ) {
			this.m_DispDialogLayer1	= DIALOG_LAYER1.OTHER;
		} else {
			this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
		}
	}

	/// <summary>
	/// 敵出撃リストダイアログを表示
	/// </summary>
	public void OpenDialogEnemySortie()
	{
		// The enemy sortie list is created as soon as the refresh request is accepted. Its
		// contents are refreshed through UpdateSortieWindow only when the response succeeds.
		if ( CommFieldMap( ( success ) => {
				if ( success ) UpdateSortieWindow( );
			}, null) ) {
			CreateDialog_SortieList( FieldmapDialogSortieList.MODE.ENEMY );
			ClearCurrentCursor( );
		}
	}

	/// <summary>
	/// 選択モードプッシュ
	/// </summary>
	public void PushSelectGridMode( GRID_MODE mode )
	{
		// SelectGridModeUpdated lets subclasses react to the new top mode.
		this.m_SelectGridMode.Push( mode );
		this.SelectGridModeUpdated( );
	}

	/// <summary>
	/// 選択モードポップ
	/// </summary>
	public void PopSelectGridMode()
	{
		// Pops the mode pushed for fleet-target selection. It is called from the back delegates of
		// the select buttons.
		this.m_SelectGridMode.Pop();
		this.SelectGridModeUpdated();
	}

	/// <summary>
	/// 戦局更新リクエスト
	/// </summary>
	public void SituationRequest( Action openedDelegate )
	{
		// While a fetch is in flight the call is ignored entirely, including openedDelegate. Busy
		// is lowered only by the RequestSituation response in Update.
		if ( !this.m_SituationRequestBusy ) {
			this.m_SituationRequest = true;
			this.m_SituationOpenedDelegate += openedDelegate;
			if ( this.m_SituationRequest ) {
				this.m_SituationRequestBusy = true;
			}
		}
	}

	/// <summary>
	/// ショートカット更新リクエスト
	/// </summary>
	public void ShortcutsRequest( Action openedDelegate )
	{
		// Delegates accumulate until the next Update runs them all once.
		this.m_ShortcutsRequest = true;
		this.m_ShortcutsOpenedDelegate += openedDelegate;
	}


	/// <summary>
	/// 出撃リスト更新リクエスト
	/// </summary>
	public void SortieListRequest( Action openedDelegate, bool isAlert )
	{
		// A later call before Update overwrites isAlert, so the last caller chooses the list mode.
		this.m_SortieListRequest = true;
		this.m_SortieListOpenedDelegate += openedDelegate;
		this.m_SortieEnemyAlert = isAlert;
	}

	/// <summary>
	/// ユニット編成更新リクエスト
	/// </summary>
	public void UnitAssignRequest( FieldDef.Grid grid, Action openedDelegate )
	{
		// A later call before Update replaces the grid. Delegates accumulate instead.
		this.m_UnitAssignRequest = true;
		this.m_UnitAssignRequestGrid = grid;
		this.m_UnitAssignOpenedDelegate += openedDelegate;
	}

	/// <summary>
	/// クエストリクエスト
	/// </summary>
	public void QuestRequest( Action openedDelegate )
	{
		// Handled in Update as a toggle against any open quest dialog.
		this.m_QuestRequest = true;
		this.m_QuestOpenedDelegate += openedDelegate;
	}

	/// <summary>
	/// 出撃リスト更新
	/// </summary>
	public void UpdateSortieWindow()
	{
		// Does nothing while the sortie list is closed.
		if ( this.m_DialogSortieListInstance != null ) {
			FieldmapDialogSortieList sortieList = this.m_DialogSortieListInstance.GetComponent<FieldmapDialogSortieList>();
			sortieList.RefreshList();
		}
	}

	/// <summary>
	/// ショートカットウィンドウ更新
	/// </summary>
	public void UpdateShortcutWindow()
	{
		// Pushes fresh comm data into whichever of the land info and shortcut dialogs are open, so
		// a successful shortcut add or delete shows up in both.
		if ( this.m_DialogLandInfoInstance != null ) {
			var landInfo = this.m_DialogLandInfoInstance.GetComponent<FieldmapDialogLandInfo>();
			landInfo.shortcutAddEnable = this.m_CommData.isRegisterShotcutEnable();
		}

		if ( this.m_DialogShortcutsInstance != null ) {
			var shortcuts = this.m_DialogShortcutsInstance.GetComponent<FieldmapDialogShortcuts>();
			shortcuts.ownFields = this.m_CommData.getOwnFieldList();
			shortcuts.jumpGridShortcuts = this.m_CommData.getJumpGridShortcuts();
			shortcuts.shortcutAddEnable = this.m_CommData.isRegisterShotcutEnable();
			shortcuts.jumpGridAlliance = this.m_CommData.getAlCastleList();
			shortcuts.jumpGridTower = this.m_CommData.getTowerImpList();
		}
	}

	/// <summary>
	/// ユニット編成更新
	/// </summary>
	public void UpdateUnitAssignWindow()
	{
		// Refreshes the unit assign dialog's movement predictions and base list from comm data
		// when the dialog is open.
		if ( this.m_DialogUnitAssignInstance != null ) {
			var instance = this.m_DialogUnitAssignInstance.GetComponent<FieldmapDialogUnitAssign>();
			instance.UpdateSourceListStatus( this.m_CommData.getAssignUnitMovePredictionList() );
			instance.BaseList = m_CommData.getUnitFieldList();
		}
	}

	/// <summary>
	/// ユニット詳細更新
	/// </summary>
	public void UpdateUnitDetailWindow()
	{
		// Refreshes the unit detail dialog only if it exists.
		if ( this.m_DialogUnitDetialInstance != null ) {
			var instance = this.m_DialogUnitDetialInstance.GetComponent<FieldmapDialogUnitDetail>();
			instance.Refresh();
		}
	}
	
	/// <summary>
	/// 現在選択中の座標へのカーソルを消去します。
	/// </summary>
	protected virtual void ClearCurrentCursor()
	{
	}

	/// <summary>
	/// 現在表示中のダイアログを閉じます
	/// </summary>
	protected virtual void CloseCurrentWindow( int layer = WINDOW_LAYER_ALL )
	{
		// The base only resets the layer values named in the mask; the sweep in the next Update
		// closes the instances. For example, layer = WINDOW_LAYER_1 | WINDOW_LAYER_2 = 6 resets
		// layers 1 and 2 and leaves the layer-0 select buttons in place.
		if ( ( layer & WINDOW_LAYER_0 ) != 0 ) this.m_DispDialogLayer0 = DIALOG_LAYER0.NONE;
		if ( ( layer & WINDOW_LAYER_1 ) != 0 ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
		if ( ( layer & WINDOW_LAYER_2 ) != 0 ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
	}

	/// <summary>
	/// 選択モードアップデート時
	/// </summary>
	protected virtual void SelectGridModeUpdated()
	{
	}
	
	/// <summary>
	/// ダイアログ表示（拠点詳細）
	/// </summary>
	protected void CreateDialog_LandInfo( FieldDef.Grid selectGrid, FieldDef.Mapchip mapchipInfo, Vector2 landCenter, Action overrideAttackButton = null, Action overrideCloseButton = null ) {
		// An existing land info instance is reused and configured again with the new grid.
		// WindowOpenedDelegate fires only when layer 1 was empty.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.LAND_INFO;

		if ( this.m_DialogLandInfoInstance == null ) {
			this.m_DialogLandInfoInstance = UIManager.Instantiate( m_DialogLandInfoPrefab, "ui" );
		}
		WindowBase wb = m_DialogLandInfoInstance.GetComponent<WindowBase>();
		// The handler destroys the instance and resets layer 1 only if it still reads LAND_INFO.
		// It fires WindowClosedDelegate only when nothing else took over layer 1.
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogLandInfoInstance );
			if( m_DispDialogLayer1 == DIALOG_LAYER1.LAND_INFO ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
		};
		FieldmapDialogLandInfo landInfo = this.m_DialogLandInfoInstance.GetComponent<FieldmapDialogLandInfo>();

		// 拠点の座標から情報を判定
		landInfo.DialogType = this.getDialogLandInfoType( selectGrid );
		landInfo.m_CommData = this.m_CommData;
		landInfo.m_UI       = this.UI;
		landInfo.Grid       = selectGrid;
		landInfo.landInfo   = mapchipInfo;
		landInfo.ownerUser  = this.m_CommData.getUserByUserID( mapchipInfo.ownerID );

		// Only the first fleet on the grid is shown. An empty or null list leaves fleetInfo null.
		var fleetInfoList = this.m_CommData.getFleetListByFieldGrid( selectGrid );
		if ( fleetInfoList != null && fleetInfoList.Count > 0 ) {
			landInfo.fleetInfo = fleetInfoList[ 0 ];
		}
		else {
			landInfo.fleetInfo = null;
		}

		landInfo.landCenterPosition = landCenter;
		landInfo.OnDestroyCallback = () => {
		};
		// An override replaces the default sortie flow completely.
		landInfo.AttackButtonCallback = () => {
			if ( overrideAttackButton != null ) {
				overrideAttackButton();
				return;
			}

			// 通常出撃処理。

			// 進軍不可のタワーの場合は出撃させず、戦闘スキットを再生します
			bool doSortie = true;
			// The tower is matched by FieldID. When it cannot be marched on and the battle skit
			// has an entry whose battle_skit_type is 1, that skit is played and no sortie is sent.
			// In every other case the sortie goes ahead.
			FieldDef.BaseList[] towers = m_CommData.getTowerImpList();
			if( towers != null ) {
				int fieldID = selectGrid.FieldID;
				FieldDef.BaseList tower = Array.Find( towers, t => t.grid.FieldID == fieldID );
				if( tower != null && !tower.isMarchEnabled ) {
					SSvBattleSkit skit = m_CommData.getBattleSkit();
					if ( skit != null && skit.info != null ) {
						SSvBattleSkitInfo info = Array.Find( skit.info, t => t.battle_skit_type == 1 );
						if ( info != null ) {
							this.PlayBattleSkitRequest( info, skit.skit );
							doSortie = false;
						}
					}
				}
			}
			if( doSortie ) {
				// The unit list opens as soon as the request is accepted and is filled by
				// SetupDialog_UnitList(null) on a successful response. Both the response and the
				// cancel path close every layer.
				if ( this.m_CommData.RequestSortieUnitList( selectGrid, success => {
					if( success ) {
						this.SetupDialog_UnitList( null );
					}
				} ) ) {
					this.CreateDialog_SortieUnitList( selectGrid, null, false, null, null, result => this.CloseCurrentWindow(), () => this.CloseCurrentWindow() );
				}
			}
		};
		// The grid's mapchip is looked up again when the button is pressed. If none is found, all
		// windows close instead of opening the deploy list.
		landInfo.FortifyButtonCallback = () => {
			FieldDef.Mapchip mapchip = this.m_CommData.getMapchip( selectGrid );
			if ( mapchip != null ) {
				this.CreateDialog_DeployFleetList( selectGrid, mapchip );
			}
			else {
				this.CloseCurrentWindow();
			}
		};
		// Fleet management needs both a fleet on the grid and an owned-field record for it.
		// Otherwise the windows close.
		landInfo.ManageButtonCallback = () => {
			FieldDef.Fleet fleet = landInfo.fleetInfo;
			FieldDef.OwnFieldDetail ownfld = this.m_CommData.getOwnFieldByFieldGrid( selectGrid );

			if ( fleet != null && ownfld != null ) {
				this.CreateDialog_ManageShip( fleet );
			}
			else {
				this.CloseCurrentWindow();
			}
		};
		// The unit assign dialog opens once the status request is accepted. The response fills it
		// for this grid.
		landInfo.AssignButtonCallback = () => {
			if ( this.m_CommData.RequestGetUnitAssignStatus( success => {
				this.SetupDialog_UnitAssign( selectGrid );
			} ) ) {
				this.CreateDialog_UnitAssign();
			}
		};
		landInfo.DepartShipButtonCallback = () => {
			this.CreateDialog_DepartFleetList();
		};
		landInfo.MoveShipButtonCallback = () => {
			this.CreateDialog_MoveFleetList( selectGrid, mapchipInfo );
		};
		// Opens the shortcut naming dialog directly instead of queuing it through
		// registerJumpGrid.
		landInfo.CoordinateButtonCallback = () => {
			AddShortcut( selectGrid );
		};
		landInfo.CloseButtonCallback = () => {
			if ( overrideCloseButton != null ) {
				overrideCloseButton();
				return;
			}
			CloseCurrentWindow();
		};
		// The add-shortcut button state comes from comm data each time the dialog is configured.
		landInfo.shortcutAddEnable = m_CommData.isRegisterShotcutEnable();
	}

	/// <summary>
	/// No-op in the base, so a tower that blocks marching produces neither a sortie nor a skit
	/// unless a subclass plays it.
	/// </summary>
	protected virtual void PlayBattleSkitRequest( SSvBattleSkitInfo info, SSvSkit skit )
	{
	}

	/// <summary>
	/// ダイアログ表示（艦隊駐屯先一覧）
	/// </summary>
	protected void CreateDialog_DeployFleetList( FieldDef.Grid grid, FieldDef.Mapchip mapchip )
	{
		// The list is configured only when it is first instantiated. If a fleet list is already
		// open, it is reused with its earlier mode and target.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.FLEET_LIST;

		if ( this.m_DialogFleetListInstance == null ) {
			this.m_DialogFleetListInstance = UIManager.Instantiate( m_DialogFleetListPrefab, "ui" );
			WindowBase wb = m_DialogFleetListInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogFleetListInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.FLEET_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			FieldmapDialogFleetList fleetList = this.m_DialogFleetListInstance.GetComponent<FieldmapDialogFleetList>();
			fleetList.Mode              = FieldmapDialogFleetList.MODE.DEPLOY;
			fleetList.m_CommData        = this.m_CommData;
			fleetList.m_WarInfo         = this.WarInfo;
			fleetList.TargetMapchip     = mapchip;
			fleetList.SelectButtonCallback = ( shipBaseData ) => {
				// Choosing a ship opens the deploy confirmation on layer 2. Confirming closes all
				// layers, while cancelling resets only layer 2 and returns to this list.
				this.CreateDialog_ConfirmDeployFleet( shipBaseData, grid, result => {
					this.CloseCurrentWindow();
				}, () => {
					this.CloseCurrentWindow( WINDOW_LAYER_2 );
				});
			};

		}
	}

	/// <summary>
	/// ダイアログ表示（出撃艦隊一覧）
	/// </summary>
	protected void CreateDialog_DepartFleetList()
	{
		// Departure variant of the fleet list, with no target mapchip.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.FLEET_LIST;

		if ( this.m_DialogFleetListInstance == null ) {
			this.m_DialogFleetListInstance = UIManager.Instantiate( m_DialogFleetListPrefab, "ui" );
			var wbase = m_DialogFleetListInstance.GetComponentInChildren<WindowBase>();
			wbase.ClosedDelegate += delegate( WindowBase wb ) {
				this.SafeDestroyInstance( ref m_DialogFleetListInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.FLEET_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};
			FieldmapDialogFleetList fleetList = this.m_DialogFleetListInstance.GetComponent<FieldmapDialogFleetList>();
			fleetList.Mode              = FieldmapDialogFleetList.MODE.DEPART;
			fleetList.m_CommData        = this.m_CommData;
			fleetList.m_WarInfo         = this.WarInfo;
			fleetList.TargetMapchip     = null;
			// The mode is pushed and the ship stored before the list closes. The select buttons
			// then take over on layer 0. Their back delegate reopens this list and pops the mode,
			// which restores the previous selection mode.
			fleetList.SelectButtonCallback = ( shipBaseData ) => {
				this.PushSelectGridMode( GRID_MODE.FLEET_TARGET );
				this.currentShipBaseData = shipBaseData;
				wbase.Close( );
				this.CreateDialog_LandSelectButtons( ( ) =>
				 {
					 this.CreateDialog_DepartFleetList( );
					 this.PopSelectGridMode( );
				 } );
			};
		}
	}

	/// <summary>
	/// Sortie and reinforce availability are computed once, when the list is created. The list is
	/// instantiated on the "ui_back" layer.
	/// </summary>
	protected void CreateDialog_SortieUnitList( FieldDef.Grid selectGrid, FieldDef.NPCDetail npcInfo, bool startCheckedFleet, SSvBattleShipBaseData shipBaseData, FieldDef.Grid startGrid, Action<bool> responseCallback, Action cancelCallback ) {
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.UNIT_LIST;

		if ( this.m_DialogUnitListInstance == null ) {
			this.m_DialogUnitListInstance = UIManager.Instantiate( m_DialogUnitListPrefab, "ui_back" );
			WindowBase wb = this.m_DialogUnitListInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogUnitListInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.UNIT_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var unitList = this.m_DialogUnitListInstance.GetComponent<FieldmapDialogUnitList>();
			unitList.m_CommData          = this.m_CommData;
			unitList.m_UI                = this.UI;
			unitList.Mode                = FieldmapDialogUnitList.MODE.SORTIE;
			unitList.SortieEnabled       = this.m_CommData.IsSortieEnable(selectGrid, npcInfo, shipBaseData );
			unitList.ReinforceEnabled    = this.m_CommData.IsReinforceEnable(selectGrid, npcInfo, shipBaseData );

			// A null prediction means the user backed out, so cancelCallback runs. Sortie passes
			// true to AlertWrapper_UnitSortie, so the level and HP checks also run.
			unitList.SortieButtonCallback = ( unitPredict ) => {
				if ( unitPredict != null ) {
					AlertWrapper_UnitSortie(unitPredict, npcInfo, ( ) => {
						CreateDialog_ConfirmSortie( selectGrid, unitPredict, npcInfo, startCheckedFleet, shipBaseData, responseCallback );
					}, true);
				}
				else if( cancelCallback != null ) {
					cancelCallback();
				}
			};

			// Reinforcement passes false. With no warning flags it goes straight to the reinforce
			// confirmation, skipping the level and HP stage.
			unitList.ReinforceButtonCallback = ( unitPredict ) => {
				if ( unitPredict != null ) {
					AlertWrapper_UnitSortie(unitPredict, npcInfo, ( ) => {
						CreateDialog_ConfirmReinforce( selectGrid, unitPredict );
					}, false);
				}
				else if( cancelCallback != null ) {
					cancelCallback();
				}
			};

			// Opens the detail view over the list with the same context, so a sortie started from
			// the detail view behaves like one started from the list.
			unitList.DetailButtonCallback = ( unitPredictList, index ) => {
				CreateDialog_SortieUnitDetail( unitPredictList, index, selectGrid, npcInfo, startCheckedFleet, shipBaseData, startGrid, responseCallback );
			};
		}
	}

	/// <summary>
	/// Checks the availability mask in a fixed priority order, and only the first matching flag is
	/// reported. The two blocking cases show a message with no follow-up. The three warning cases
	/// show a confirmation whose OK leads into AlertWrapper2_UnitSortie, for reinforcement too. For
	/// example, a mask holding both NO_EN_MS and LAND_NG_EXISTS shows only the energy error, and
	/// nothing is sent.
	/// </summary>
	protected void AlertWrapper_UnitSortie( FieldDef.UnitMovePrediction unitPredict, FieldDef.NPCDetail npcInfo, Action okDelegate, bool useAnotherAlert )
	{
		FieldDef.UNIT_AVAILABLE_STATE_MASK state = this.m_CommData.getUnitAvaiableState( unitPredict, true );
		Action state3Redirect = ( ) => {
			AlertWrapper2_UnitSortie( unitPredict, npcInfo, okDelegate );
		};

		if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.LAND_NG_ALL ) != 0 ) {
			SimpleDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_ERROR_SORTIE_MS_LANDTYPE" ), "overlay", null, null, null, null );
		}
		else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_MS ) != 0 ) {
			// The placeholder is filled with the literal 100, not with a value read from the unit.
			SimpleDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_ERROR_SORTIE_MS_ENERGY" ).Replace( "[VALUE_01]", 100.ToString() ), "overlay", null, null, null, null );
		}
		else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_PILOT ) != 0 ) {
			ConfirmDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_WARNING_SORTIE_PILOT_STAMINA" ).Replace( "[VALUE_01]", 100.ToString() ), "overlay", null, null, null, state3Redirect, null );
		}
		else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.LAND_NG_EXISTS ) != 0 ) {
			ConfirmDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_WARNING_SORTIE_MS_LANDTYPE" ), "overlay", null, null, null, state3Redirect, null );
		}
		else if ( ( state & FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_SUPPORT ) != 0 ) {
			ConfirmDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_WARNING_SORTIE_SUPPORT_STAMINA" ).Replace( "[VALUE_01]", 100.ToString() ), "overlay", null, null, null, state3Redirect, null );
		}
		else if( useAnotherAlert ) {
			// No flags and useAnotherAlert true: continue to the level and HP checks.
			state3Redirect();
		}
		else {
			okDelegate();
		}
	}

	
	/// <summary>
	/// Skipped in the tutorial. lv is the highest suit level and hp the sum of suit HP. For suits
	/// at levels 10 and 15 with 300 and 500 HP, lv is 15 and hp is 800. Against need_max_lv 20 that
	/// raises the level caution, and the level check wins over the HP check. The NPC thresholds
	/// come from the ace NPC when npcInfo is given, otherwise from the land NPC at the unit's
	/// destination.
	/// </summary>
	protected void AlertWrapper2_UnitSortie( FieldDef.UnitMovePrediction unitPredict, FieldDef.NPCDetail npcInfo, Action okDelegate )
	{
		bool doLvAlert = false;
		bool doHPAlert = false;
		if( !TutorialManager.IsTutorial ) {
			int lv = 0;
			int hp = 0;
			foreach( var ms in unitPredict.unit.mobilesuits ) {
				lv = Mathf.Max( lv, ms.level );
				hp += ms.hp;
			}
			SSvNPCUnitInfo npcInfo2 = null;
			if( npcInfo != null ) {
				npcInfo2 = this.m_CommData.getAceNPCUnitInfo( npcInfo );
			} else {
				npcInfo2 = m_CommData.getLandNPCUnitInfo( unitPredict.gridTo );
			}
			if( npcInfo2 != null ) {
				if( lv < npcInfo2.need_max_lv )	doLvAlert = true;
				if( hp < npcInfo2.need_total_hp )	doHPAlert = true;
			}
		}
		// Confirming the caution runs okDelegate. Cancelling resets only layer 2, so the unit list
		// stays open.
		if( doLvAlert ) {
			CreateDialog_Caution( Localization.instance.Get( "BATTLEFIELD_LABEL_WARNING_SORTIE_MS_LEVEL_TOO_LOW" ), "overlay", okDelegate, () => {
			     this.CloseCurrentWindow( WINDOW_LAYER_2 );
			} );
		} else if( doHPAlert ) {
			CreateDialog_Caution( Localization.instance.Get( "BATTLEFIELD_LABEL_WARNING_SORTIE_MS_HP_TOO_LOW" ), "overlay", okDelegate, () => {
			     this.CloseCurrentWindow( WINDOW_LAYER_2 );
			} );
		} else {
			okDelegate();
		}
	}

	/// <summary>
	/// One confirmation covers the whole assignment. The loop stops at the first assigned unit
	/// whose prediction holds an existing suit that mismatches the war's ground type. Units without
	/// a matching prediction are not checked.
	/// </summary>
	protected void AlertWrapper_UnitAssign( List<FieldDef.UnitAssign> assignList, Action okDelegate )
	{
		bool exists = false;
		var predictions = this.m_CommData.getAssignUnitMovePredictionList();
		foreach ( FieldDef.UnitAssign assign in assignList ) {
			var prediction = predictions.Find( t => t.unit.index == assign.index );
			if ( prediction != null ) {
				foreach ( var ms in prediction.unit.mobilesuits ) {
					if ( ms.exists && UnitComposeUtil.IsTypeMismatch( this.WarInfo.ground_type, ms.mobilesuitID ) ) {
						exists = true;
						break;
					}
				}
			}

			if ( exists ) break;
		}

		if ( exists ) {
			ConfirmDialog.Open( Localization.instance.Get( "BATTLEFIELD_LABEL_CONFIRM_UNIT_ASSIGN_LANDNG" ), "overlay", null, null, null, okDelegate, null );
		}
		else {
			okDelegate();
		}
	}
	
	/// <summary>
	/// Most callers pass null as startGrid. The detail view's refresh passes its own start grid.
	/// </summary>
	protected void SetupDialog_UnitList( FieldDef.Grid startGrid )
	{
		if ( this.m_DialogUnitListInstance != null ) {
			FieldmapDialogUnitList unitList = this.m_DialogUnitListInstance.GetComponent<FieldmapDialogUnitList>();
			unitList.UnitPredictList = this.m_CommData.getUnitMovePredictionList( startGrid );
		}
	}

	/// <summary>
	/// ダイアログ表示（移動艦隊候補一覧）
	/// </summary>
	protected void CreateDialog_MoveFleetList( FieldDef.Grid targetGrid, FieldDef.Mapchip landInfo )
	{
		// The fleet candidates are read from comm data once, when the dialog is created.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.MOVE_FLEET_LIST;

		if ( this.m_DialogMoveFleetListInstance == null ) {
			this.m_DialogMoveFleetListInstance = UIManager.Instantiate( m_DialogMoveFleetListPrefab, "ui_back" );
			WindowBase wb = m_DialogMoveFleetListInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogMoveFleetListInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.MOVE_FLEET_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var moveFleetList = this.m_DialogMoveFleetListInstance.GetComponent<FieldmapDialogMoveFleetList>();
			moveFleetList.m_CommData = this.m_CommData;
			moveFleetList.TargetGrid = targetGrid;
			moveFleetList.TargetLandInfo = landInfo;
			moveFleetList.FleetList        = this.m_CommData.getOwnFleetList();
			moveFleetList.SelectButtonCallback = ( fleetInfo ) => {
				// Confirming closes all layers. Cancelling resets layer 2 only, keeping this list
				// open.
				this.CreateDialog_ConfirmMoveFleet( fleetInfo, targetGrid, result => {
					this.CloseCurrentWindow();
				}, () => {
					this.CloseCurrentWindow( WINDOW_LAYER_2 );
				});
			};
			moveFleetList.CloseButtonCallback = ( ) => {
				this.CloseCurrentWindow();
			};
		}
	}

	/// <summary>
	/// ダイアログ表示（艦隊管理）
	/// </summary>
	protected void CreateDialog_ManageShip( FieldDef.Fleet fleetInfo )
	{
		// The fleet is fixed when the dialog is created. A reused instance keeps the first fleet.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.MANAGE_SHIP;

		if ( this.m_DialogManageShipInstance == null ) {
			this.m_DialogManageShipInstance = UIManager.Instantiate( m_DialogManageShipPrefab, "ui" );
			WindowBase wb = this.m_DialogManageShipInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogManageShipInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.MANAGE_SHIP ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var manageDialog = this.m_DialogManageShipInstance.GetComponent<FieldmapDialogFleetManagement>();
			manageDialog.FleetInfo           = fleetInfo;
			manageDialog.SearchButtonCallback = ( ) => {
				// An accepted search locks the NPC button and starts the radar effect. A refused
				// one resumes the dialog's buttons. The response closes every window regardless of
				// the outcome.
				if ( this.m_CommData.RequestDiscovery( fleetInfo.grid, success => {
					this.CloseCurrentWindow();
				} ) ) {
					UI.LockNPCButton( );
					this.CreateEffectDiscoveryRadar( fleetInfo );
				}
				else {
					manageDialog.ResumeButtons();
				}
			};

			manageDialog.ReturnButtonCallback = ( mode ) => {
				switch ( mode ) {
				case FieldmapDialogFleetManagement.BUTTON_MODE.DEPLOY_CANCEL:
					if ( fleetInfo != null ) {
						// A fleet with no custom name is shown by the name of its ship type.
						var fleetName = !string.IsNullOrEmpty( fleetInfo.name ) ? fleetInfo.name : DataContext.GetBattleShipBaseData( fleetInfo.type ).name;
						OpenConfirmDialog( Localization.instance.Get( "BATTLEFIELD_LABEL_CONFIRM_DEPLOY_CANCEL" ).Replace( "[COMMANDER_01]", fleetName ),
							( ) => {
							// After a successful or failed cancel response, the transition markers
							// are rebuilt, the reload time updated and all windows closed.
							if ( this.m_CommData.RequestCancelDeployFleet( fleetInfo, PivotGrid, success => {
								this.CreateEffectTransitionMarkers();
								this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );
								this.CloseCurrentWindow();
							} ) ) {
							}
						},
							( ) => {
							manageDialog.ResumeButtons();
						} );
					} else {
						this.CloseCurrentWindow();
					}
					break;

				case FieldmapDialogFleetManagement.BUTTON_MODE.RETURN:
				default:
					// Any other mode is treated like RETURN. Cancelling the return confirmation
					// resumes this dialog's buttons.
					if ( fleetInfo != null ) {
						this.CreateDialog_ConfirmReturnFleet( fleetInfo,
							( ) => manageDialog.ResumeButtons() );
					} else {
						this.CloseCurrentWindow();
					}
					break;
				}
			};

			// Pushes FLEET_TARGET and closes this dialog through the WindowBase captured at
			// creation. The back delegate reopens the management dialog for the same fleet and
			// pops the mode.
			manageDialog.MoveButtonCallback   = ( ) => {
				this.PushSelectGridMode( GRID_MODE.FLEET_TARGET );
				wb.Close();
				this.CreateDialog_LandSelectButtons( ( ) =>
				{
					this.CreateDialog_ManageShip( fleetInfo );
					this.PopSelectGridMode();

				} );
			};
		}
	}

	/// <summary>
	/// ダイアログ表示（[確定]や[戻る]）
	/// </summary>
	protected void CreateDialog_LandSelectButtons( Action backDelegate )
	{
		// Uses layer 0, so the select buttons can stay up while layer-1 windows come and go.
		if( m_DispDialogLayer0 == DIALOG_LAYER0.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer0 = DIALOG_LAYER0.LANDSELECT_BUTTONS;

		if ( this.m_DialogLandSelectButtonsInstance == null ) {
			this.m_DialogLandSelectButtonsInstance = UIManager.InstantiatePanel( m_DialogLandSelectButtonsPrefab, "ui" );
		}

		// The second null check covers InstantiatePanel returning no object. The back delegate is
		// still stored below in that case.
		if ( this.m_DialogLandSelectButtonsInstance != null ) {
			var landSelectButtons = this.m_DialogLandSelectButtonsInstance.GetComponent<FieldmapDialogLandSelectButtons>();
			landSelectButtons.OnDestroyCallback = ( ) => {
				this.SafeDestroyInstance( ref m_DialogLandSelectButtonsInstance );
				if( m_DispDialogLayer0 == DIALOG_LAYER0.LANDSELECT_BUTTONS ) this.m_DispDialogLayer0 = DIALOG_LAYER0.NONE;
				if( m_DispDialogLayer0 == DIALOG_LAYER0.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			// Back runs the caller's delegate before the panel is destroyed, so a window reopened
			// by the delegate is already set up when layer 0 clears.
			landSelectButtons.CancelButtonCallback = ( ) => {
				if ( backDelegate != null ) {
					backDelegate();
				}
				this.SafeDestroyInstance( ref m_DialogLandSelectButtonsInstance );
			};
		}

		// Kept for subclasses so a back action can be replayed outside the panel.
		this.m_LastBackDelegate = backDelegate;
	}

	/// <summary>
	/// 発見機体リスト
	/// </summary>
	protected void CreateDialog_DiscoveryNPCList( FieldDef.Grid selectGrid )
	{
		// Unlike most dialogs, this list is always rebuilt: any previous instance is destroyed
		// first, so it always shows the grid and NPCs passed in.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.DISCOVERY_NPC_LIST;

		this.SafeDestroyInstance( ref m_DialogDiscoveryNPCListInstance );		// 念のため
		this.m_DialogDiscoveryNPCListInstance = UIManager.Instantiate( m_DialogDiscoveryNPCListPrefab, "ui" );
		WindowBase wb = m_DialogDiscoveryNPCListInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogDiscoveryNPCListInstance );
			if( m_DispDialogLayer1 == DIALOG_LAYER1.DISCOVERY_NPC_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
		};

		var dialogNPCList = this.m_DialogDiscoveryNPCListInstance.GetComponent<FieldmapDialogDiscoveryNPCList>();
		dialogNPCList.UI            = this.UI;
		dialogNPCList.npcInfoList   = this.m_CommData.getNPCDetailList();
		dialogNPCList.grid          = selectGrid;
		// Closing only notifies the tutorial when it is waiting on this list. The window closes
		// through its own WindowBase.
		dialogNPCList.CloseButtonCallback = ( ) => {
			if ( UI != null ) {
				if ( UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE
				 || UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM ) {
					UI.V2OnNPCInfoSortieCancelled();
				}
			}
		};
		dialogNPCList.RangeCallback = ( npcInfo ) => {
			// When battle_type is 2, the open-range dialog is replaced by an error message.
			if ( this.WarInfo.battle_type == 2 ) {
				OpenErrorDialog( Localization.instance.Get( "BATTLEFIELD_CANT_OPEN_NPC_IN_SINGLE_WAR" ), null );
			} else {
				this.CreateDialog_NPCOpenRange( npcInfo, ( ) => {
					dialogNPCList.npcInfoList = this.m_CommData.getNPCDetailList();
				} );
			}
		};
		dialogNPCList.EntriesCallback = ( npcInfo ) => {
			this.CreateDialog_NPCEntryMember( npcInfo );
		};
		// Same flow as the land info attack, with the chosen NPC attached. The tutorial is told
		// when the list loads and again if the sortie is cancelled.
		dialogNPCList.AttackCallback = ( npcInfo ) => {
			if ( this.m_CommData.RequestSortieUnitList( selectGrid, success => {
				if( success ) {
					this.SetupDialog_UnitList( null );
					if( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE ) {
						UI.V2OnNPCInfoSortieSelected();
					}
				}
			} ) ) {
				this.CreateDialog_SortieUnitList( selectGrid, npcInfo, false, null, null, result => {
					this.CloseCurrentWindow();
				}, () => {
					this.CloseCurrentWindow();
					if( UI != null ) {
						if ( UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_NPCINFO_SORTIE
						  || UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_UNITLIST_ITEM ) {
							UI.V2OnNPCInfoSortieCancelled();
						}
					}
				} );
			}
		};
	}
	
	/// <summary>
	/// Reloads the NPC list after the detail response, so the dialog created before the reply shows
	/// the data.
	/// </summary>
	protected void SetupDialog_DiscoveryNPCList()
	{
		if ( this.m_DialogDiscoveryNPCListInstance != null ) {
			var dialogNPCList = this.m_DialogDiscoveryNPCListInstance.GetComponent<FieldmapDialogDiscoveryNPCList>();
			dialogNPCList.npcInfoList = this.m_CommData.getNPCDetailList();
		}
	}

	/// <summary>
	/// The dialog asks for each page through RequestCommCallback and receives the request's
	/// acceptance as the return value. On response, the list and page counters are copied from comm
	/// data before the dialog's own callback runs.
	/// </summary>
	protected void CreateDialog_ManageNPC()
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.MANAGE_NPC;

		if ( this.m_DialogManageNPCInstance == null ) {
			this.m_DialogManageNPCInstance = UIManager.Instantiate( m_DialogManageNPCPrefab, "ui" );
			WindowBase wb = m_DialogManageNPCInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogManageNPCInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.MANAGE_NPC ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var dialogNPCManage = this.m_DialogManageNPCInstance.GetComponent<FieldmapDialogNPCManagement>();
			dialogNPCManage.RequestCommCallback = ( type, page, callback ) => {
				return this.m_CommData.RequestNPCList( type, page, success => {
					dialogNPCManage.npcInfoList = this.m_CommData.getNPCDetailList();
					dialogNPCManage.CurrPage = this.m_CommData.getNPCDetailCurrPage();
					dialogNPCManage.MaxPage  = this.m_CommData.getNPCDetailMaxPage();

					if ( callback != null ) callback();
				} );
			};
			dialogNPCManage.RangeCallback = ( npcInfo ) => {
				if ( this.WarInfo.battle_type == 2 ) {
					OpenErrorDialog( Localization.instance.Get( "BATTLEFIELD_CANT_OPEN_NPC_IN_SINGLE_WAR" ), null );
				} else {
					this.CreateDialog_NPCOpenRange( npcInfo, ( ) => {
						dialogNPCManage.npcInfoList = this.m_CommData.getNPCDetailList();
					} );
				}
			};
			dialogNPCManage.EntriesCallback = ( npcInfo ) => {
				this.CreateDialog_NPCEntryMember( npcInfo );
			};
			// Jumping to a grid passes true, so the windows close.
			dialogNPCManage.CoordinateCallback = ( grid ) => {
				this.JumpToGrid( grid, true );
			};
		}
	}

	/// <summary>
	/// WindowOpenedDelegate fires before the quest check. When there is no quest, or the dialog is
	/// already open, the method returns false without changing layer 1.
	/// </summary>
	protected bool CreateDialog_Quest()
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		if ( this.m_DialogQuestInstance == null ) {
			var quest = m_CommData.getBattleQuest();
			if ( quest != null ) {
				this.m_DispDialogLayer1 = DIALOG_LAYER1.QUEST;

				QuestDetailDialog detailDialog = null;
				// Both dialog actions end by switching to the quest scene.
				Action gotoQuest = ( ) => {
					SceneManager.ChangeScene( "quest", SceneManager.Type.Object, true, 0.1f );
				};
				// The first action retires the battle quest and leaves only on a successful
				// response. The second action leaves without retiring.
				detailDialog = QuestDetailDialog.OpenFromBattlefield( quest, "ui",
					( ) => {
						this.m_CommData.RequestQuestRetire( ( success ) => {
							if ( success ) {
								detailDialog.Close();
								gotoQuest();
							}
						} );
					},
					( ) => {
						detailDialog.Close();
						gotoQuest();
					} );

				// 三項演算子だと型が合わず暗黙変換されないので。
				this.m_DialogQuestInstance = detailDialog.gameObject;

				// Closing the quest dialog also clears all modal dialogs.
				WindowBase wb = this.m_DialogQuestInstance.GetComponentInChildren<WindowBase>( );
				wb.ClosedDelegate += delegate ( WindowBase wbase ) {
					this.SafeDestroyInstance( ref m_DialogQuestInstance );
					if ( m_DispDialogLayer1 == DIALOG_LAYER1.QUEST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
					if ( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate( );
					ModalDialog.ClearAllDialog();
				};
				return true;
			}
		}
		
		return false;
	}

	protected void CreateDialog_Return()
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.RETURN;

		// Built once and reused while it exists.
		if ( this.m_DialogReturnInstance == null ) {
			this.m_DialogReturnInstance = UIManager.Instantiate( m_DialogConfirmReturnPrefab, "ui" );
			WindowBase wb = m_DialogReturnInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogReturnInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.RETURN ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
				ModalDialog.ClearAllDialog();
			};

			var dialogReturn = this.m_DialogReturnInstance.GetComponent<FieldmapDialogConfirmReturnHome>();
			// Only a successful return request closes the windows and changes to the colony scene.
			// On failure the dialog stays open.
			dialogReturn.OKButtonCallback = ( ) => {
				this.m_CommData.RequestReturn( success => {
					if( success ) {
						this.CloseCurrentWindow();
						SceneManager.ChangeScene( "colony", SceneManager.Type.Object, true );
					}
				} );
			};
			dialogReturn.CancelButtonCallback = ( ) => {
				this.CloseCurrentWindow();
			};
			dialogReturn.CloseButtonCallback = ( ) => {
				this.CloseCurrentWindow();
			};
		}
	}

	/// <summary>
	/// BingoMain.Create gets a close action that resets all layers. The sweep then closes the bingo
	/// window.
	/// </summary>
	protected void CreateDialog_Bingo()
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.BINGO;

		if ( this.m_DialogBingoInstance == null ) {
			this.m_DialogBingoInstance = BingoMain.Create( ( ) => {
				this.CloseCurrentWindow();
			} );
			WindowBase wb = m_DialogBingoInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogBingoInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.BINGO ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
				ModalDialog.ClearAllDialog();
			};
		}
	}
	
	/// <summary>
	/// npcInfo is fixed at creation.
	/// </summary>
	protected void CreateDialog_NPCEntryMember( FieldDef.NPCDetail npcInfo )
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.NPC_ENTRY_MEMBER;

		if ( this.m_DialogNPCEntryMemberInstance == null ) {
			this.m_DialogNPCEntryMemberInstance = UIManager.Instantiate( m_DialogNPCEntryMemberPrefab, "ui" );
			WindowBase wb = m_DialogNPCEntryMemberInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogNPCEntryMemberInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NPC_ENTRY_MEMBER ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var dialogEntryMember = this.m_DialogNPCEntryMemberInstance.GetComponent<FieldmapDialogNPCEntryMember>();
			dialogEntryMember.npcInfo = npcInfo;
			dialogEntryMember.RangeCallback = ( ) => {
				OpenConfirmDialog( Localization.instance.Get( "BATTLEFIELD_LABEL_NPC_OPEN_ALL" ).Replace( "[NPC_01]", npcInfo.npcName ),
					( ) => {
					// Publishes the NPC with type value 2. On success the dialog gets the
					// refreshed detail for the same unique id.
					if ( this.m_CommData.RequestNPCPublicTypeSet( npcInfo.uniqueID, 2, success => {
						if( success ) {
							FieldDef.NPCDetail detailNew = this.m_CommData.getNPCDetailByUniqueID( npcInfo.uniqueID );
							dialogEntryMember.npcInfo = detailNew;
						}
					} ) ) {
					}
				},
					( ) => {
				} );
			};
		}
	}
	
	/// <summary>
	/// Gated by canCreateDialog_LandInfo, which is false in the base, so this opens nothing unless
	/// a subclass allows it. It does not fire WindowOpenedDelegate.
	/// </summary>
	protected void CreateDialog_SelectFleetOrNPC( FieldDef.Grid selectGrid, FieldmapDialogSelectFleetOrNPC.SELECT_TYPE selectType, FieldmapDialogSelectFleetOrNPC.LAND_TYPE landType, Action fleetSelectDelegate )
	{
		if ( !canCreateDialog_LandInfo() ) {
			return;
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.SELECT_FLEET_OR_NPC;

		if ( this.m_DialogSelectFleetOrNPCInstance == null ) {
			this.m_DialogSelectFleetOrNPCInstance = UIManager.Instantiate( m_DialogSelectFleetOrNPCPrefab, "ui" );
			WindowBase wb = m_DialogSelectFleetOrNPCInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogSelectFleetOrNPCInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.SELECT_FLEET_OR_NPC ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var dialog = this.m_DialogSelectFleetOrNPCInstance.GetComponent<FieldmapDialogSelectFleetOrNPC>();
			// Reports are read when the dialog is created, and the report button always opens the
			// first one.
			var reportList = this.m_CommData.getBattleReportsByFieldGrid( selectGrid );
			dialog.SelectType = selectType;
			dialog.LandType = landType;
			// The land button runs fleetSelectDelegate first, then converts the grid to a screen
			// position for the land info dialog.
			dialog.LandButtonCallback = ( ) => {
				if ( fleetSelectDelegate != null ) {
					fleetSelectDelegate();
				}

				var landInfo = this.m_CommData.getMapchip( selectGrid );
				Vector2 landCenter = new Vector2();
				this.Grid2Screen( selectGrid.col, selectGrid.row, out landCenter.x, out landCenter.y );
				this.CreateDialog_LandInfo( selectGrid, landInfo, landCenter );
			};
			dialog.NPCButtonCallback = ( ) => {
				// The NPC list opens when the detail request is accepted and is filled on a
				// successful response.
				if ( this.m_CommData.RequestNPCDetail( selectGrid, success => {
					if ( success ) {
						this.SetupDialog_DiscoveryNPCList();
					}
				} ) ) {
					this.CreateDialog_DiscoveryNPCList( selectGrid );
				}
			};
			dialog.ReportButtonCallback = ( ) => {
				// Layer 1 is reset only when the report request is accepted. The scene change
				// itself waits for the response.
				if ( ToReportDetail( reportList[ 0 ] ) ) {
					this.CloseCurrentWindow( WINDOW_LAYER_1 );
				}
			};
		}
	}

	/// <summary>
	/// Always rebuilt, so InitMode takes effect. The list gets this manager so it can call back
	/// into it.
	/// </summary>
	protected void CreateDialog_SortieList( FieldmapDialogSortieList.MODE initMode = FieldmapDialogSortieList.MODE.NONE)
	{
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.SORTIE_LIST;

		this.SafeDestroyInstance( ref m_DialogSortieListInstance );		// 念のため
		this.m_DialogSortieListInstance = UIManager.Instantiate( m_DialogSortieListPrefab, "ui" );
		WindowBase wb = this.m_DialogSortieListInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogSortieListInstance );
			if( m_DispDialogLayer1 == DIALOG_LAYER1.SORTIE_LIST ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
		};

		FieldmapDialogSortieList sortieList = this.m_DialogSortieListInstance.GetComponent<FieldmapDialogSortieList>();
		sortieList.Manager = this;
		sortieList.InitMode = initMode;
		// Cancel, immediate return and reinforce end all refresh in the same order after success:
		// movement, transition, reinforcement and report markers, then the sortie list, then the
		// reload time for unit moves and for transitions.
		sortieList.SortieCancelCallback = ( movement ) => {
			OpenConfirmDialog( Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_CANCEL_SORTIE"), ( ) => {
				if ( this.m_CommData.RequestSortieCancel( movement.batchID, PivotGrid, success => {
					if ( success ) {
						this.CreateEffectUnitMovements();
						this.CreateEffectTransitionMarkers();
						this.CreateEffectReinforcementMarkers();
						this.CreateEffectBattleReportMarkers();
						this.UpdateSortieWindow();
						this.SetReloadTimeIfUpdating( this.m_CommData.getUnitMoveCompleteTime() );
						this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );
					}
				} ) ) {
				}
			}, ( ) => {
			});
		};
		sortieList.ImmediateReturnCallback = ( movement ) => {
			// The price of the CP shop item looked up by this fixed id is inserted into the
			// confirmation text.
			var detail = DataContext.GetCpShopItemBaseData(8001000);
			OpenConfirmDialog( Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_RETURN_IMMEDIATE").Replace("[CP_01]", detail.price.ToString() ), ( ) => {
				if ( this.m_CommData.RequestReturnImmediate( movement.batchID, PivotGrid, success => {
					if ( success ) {
						this.CreateEffectUnitMovements();
						this.CreateEffectTransitionMarkers();
						this.CreateEffectReinforcementMarkers();
						this.CreateEffectBattleReportMarkers();
						this.UpdateSortieWindow();
						this.SetReloadTimeIfUpdating( this.m_CommData.getUnitMoveCompleteTime() );
						this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );
					}
				} ) ) {
				}
			}, ( ) => {
			});
		};
		sortieList.ReinforceEndCallback = ( reinforcement ) => {
			OpenConfirmDialog( Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_REINFORCE_END"), ( ) => {
				if ( this.m_CommData.RequestReinforceEnd( reinforcement.unit_grid, reinforcement.unitIndex, PivotGrid, success => {
					if ( success ) {
						this.CreateEffectUnitMovements();
						this.CreateEffectTransitionMarkers();
						this.CreateEffectReinforcementMarkers();
						this.CreateEffectBattleReportMarkers();
						this.UpdateSortieWindow();
						this.SetReloadTimeIfUpdating( this.m_CommData.getUnitMoveCompleteTime() );
						this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );
					}
				} ) ) {
				}
			}, ( ) => {
			});
		};
	}

	protected void CreateDialog_Shortcuts()
	{
		if ( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.SHORTCUTS;

		// The shortcut data is filled once at creation. UpdateShortcutWindow refreshes it later.
		if ( this.m_DialogShortcutsInstance == null ) {
			this.m_DialogShortcutsInstance = UIManager.Instantiate( m_DialogShortcutsPrefab, "ui" );
			WindowBase wb = this.m_DialogShortcutsInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogShortcutsInstance );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.SHORTCUTS ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			FieldmapDialogShortcuts shortcuts = this.m_DialogShortcutsInstance.GetComponent<FieldmapDialogShortcuts>();
			shortcuts.Manager				= this;
			shortcuts.CommData				= m_CommData;
			shortcuts.ownFields				= this.m_CommData.getOwnFieldList();
			shortcuts.jumpGridShortcuts		= this.m_CommData.getJumpGridShortcuts();
			shortcuts.shortcutAddEnable		= this.m_CommData.isRegisterShotcutEnable();
			shortcuts.jumpGridAlliance		= this.m_CommData.getAlCastleList();
			shortcuts.jumpGridTower			= this.m_CommData.getTowerImpList();

		}
	}

	/// <summary>
	/// ユニット編成
	/// </summary>
	protected void CreateDialog_UnitAssign()
	{
		// The unit assign dialog goes on "ui_back" with a drag-drop view on "ui". Both are torn
		// down together in the close handler.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.UNIT_ASSIGN;

		if ( this.m_DialogUnitAssignInstance == null ) {
			this.m_DialogUnitAssignInstance = UIManager.Instantiate( m_DialogUnitAssignPrefab, "ui_back" );
			this.CreateDragDropView( "ui" );
			WindowBase wb = m_DialogUnitAssignInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogUnitAssignInstance );
				this.DeleteDragDropView();
				if( m_DispDialogLayer1 == DIALOG_LAYER1.UNIT_ASSIGN ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var dialogUnitAssign = this.m_DialogUnitAssignInstance.GetComponent<FieldmapDialogUnitAssign>();
			dialogUnitAssign.UI                  = this.UI;
			dialogUnitAssign.WarInfo             = this.WarInfo;
			// Depends on CreateDragDropView having just created the view.
			dialogUnitAssign.DragDrop            = this.m_DragDropViewInstance.GetComponent<DragDropView>();
			dialogUnitAssign.OriginalUnitComposeDataModelDelegate = ( ) => {
				return this.m_CommData.getUnitComposeDataModel( null );
			};
			// The land-type confirmation runs first. An accepted request disables the buttons
			// until the response arrives. On success the tutorial is told and all windows close.
			// The error handler returns false. During the tutorial's completion step it re-enables
			// the buttons instead of closing, so the step can be retried.
			dialogUnitAssign.OKButtonCallback    = ( ) => {
				AlertWrapper_UnitAssign( dialogUnitAssign.AssignList, ( ) => {
					if ( this.m_CommData.RequestSetUnitAssignStatus( dialogUnitAssign.AssignList, success => {
						if ( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT ) {
							UI.V2OnUnitAssignComplete();
						}
						this.CloseCurrentWindow();
					}, resp => {
						if ( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_COMPLETE_ASSIGN_UNIT ) {
							UI.V2OnUnitAssignCompleteCancelled();
							dialogUnitAssign.ButtonEnabled = true;
						}
						else {
							this.CloseCurrentWindow();
						}
						return false;
					} ) ) {
						if ( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_CONFIRM_ASSIGN_UNIT ) {
							UI.V2OnUnitAssignConfirmed();
						}
						dialogUnitAssign.ButtonEnabled = false;
					}
				});
			};
			// Cancel only disables the buttons. Closing is left to the dialog.
			dialogUnitAssign.CancelButtonCallback = ( ) => {
				dialogUnitAssign.ButtonEnabled = false;
			};
			dialogUnitAssign.DetailButtonCallback = delegate ( Func<UnitComposeDataModel> dataModelDelegate, List<FieldDef.UnitMovePrediction> unitPredictionList, int index ) {
				this.CreateDialog_BatchAssignUnitDetail( dataModelDelegate, unitPredictionList, index );
			};
		}
	}

	/// <summary>
	/// Fills the lists from comm data and selects the grid. Called from the status response, so it
	/// does nothing if the dialog was closed before the reply.
	/// </summary>
	protected void SetupDialog_UnitAssign( FieldDef.Grid selectGrid )
	{
		if ( this.m_DialogUnitAssignInstance != null ) {
			FieldmapDialogUnitAssign instance = this.m_DialogUnitAssignInstance.GetComponent<FieldmapDialogUnitAssign>();
			instance.BaseList               = this.m_CommData.getUnitFieldList();
			instance.SourceList             = this.m_CommData.getAssignUnitMovePredictionList();
			instance.DestinationListMax     = this.m_CommData.GetUnitAssignDestinationMax();

			instance.SetSelectGrid( selectGrid );

			if ( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.JOIN_WAIT_SETUP_ASSIGN_UNIT ) {
				UI.V2OnUnitAssignSetupComplete();
			}
		}
	}

	/// <summary>
	/// ダイアログ表示（戦局）
	/// </summary>
	protected void CreateDialog_Situation()
	{
		// A new panel is instantiated on every call.
		if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer1 = DIALOG_LAYER1.SITUATION;

		// 4勢力の場合は最終戦局ダイアログを使用
		UIManager.BeginGroup("fielddialog_situation");
		// A nation list of exactly 4 entries selects the final-situation prefab. Any other length,
		// or a null list, selects the normal one.
		if ( PlayerContext.warInfo.nation_list != null && PlayerContext.warInfo.nation_list.Length == 4 ) {
			this.m_DialogSituationInstance = UIManager.InstantiatePanel( m_DialogFinalSituationPrefab, "ui_fore" );
		}
		else {
			this.m_DialogSituationInstance = UIManager.InstantiatePanel( m_DialogSituationPrefab, "ui_fore" );
		}
		UIManager.EndGroup();

		var dialogSituation = this.m_DialogSituationInstance.GetComponent<FieldmapDialogSituation>();
		dialogSituation.m_UI = this.UI;
		// Cached situation data is shown at once. The RequestSituation response calls
		// SetupDialog_Situation again with fresh data.
		if ( this.m_CommData.getSituation() != null ) {
			dialogSituation.Setup(this.m_CommData.getSituation());
		}

		// This panel reports its closing through ClosedCallback, not through a WindowBase handler.
		dialogSituation.ClosedCallback = ( ) => {
			this.SafeDestroyInstance( ref m_DialogSituationInstance );
			if( m_DispDialogLayer1 == DIALOG_LAYER1.SITUATION ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			if( m_DispDialogLayer1 == DIALOG_LAYER1.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
		};
	}

	/// <summary>
	/// 戦局更新
	/// </summary>
	protected void SetupDialog_Situation()
	{
		if ( this.m_DialogSituationInstance != null ) {
			var instance = this.m_DialogSituationInstance.GetComponent<FieldmapDialogSituation>();
			instance.Setup(m_CommData.getSituation());
		}
	}
	
	/// <summary>
	/// ダイアログ表示（物資取得確認）
	/// </summary>
	protected void CreateDialog_ConfirmGetContainer( FieldmapObjectDiscoveryUnit discoveryUnit )
	{
		// Rebuilt on every call. The response closes all windows whether or not the container was
		// taken.
		this.m_DispDialogLayer1 = DIALOG_LAYER1.CONFIRM_GET_CONTAINER;

		this.SafeDestroyInstance( ref m_DialogConfirmGetContainerInstance );
		this.m_DialogConfirmGetContainerInstance = UIManager.InstantiatePanel( m_DialogConfirmGetContainerPrefab, "ui_fore", null );

		var dialog = this.m_DialogConfirmGetContainerInstance.GetComponent<FieldmapDialogConfirmGetContainer>( );
		dialog.discoveryInfo = discoveryUnit.discoveryInfo;
		dialog.OKButtonCallback = ( ) => {
			this.m_CommData.RequestGetContainer( discoveryUnit.discoveryInfo.uniqueID, success => {
				if( success ) {
					// On success the prize effect is shown at the container's grid and the
					// discovery unit is asked to remove itself.
					this.InstantiateEffectContainerPrize( discoveryUnit.discoveryInfo.grid, this.m_CommData.getLastContainerPrize() );
					discoveryUnit.RequestDestroy();
				}
				this.CloseCurrentWindow();
			} );
		};
		dialog.CancelButtonCallback = ( ) => {
			this.CloseCurrentWindow();
		};
	}

	/// <summary>
	/// ダイアログ表示（機体出撃確認）
	/// </summary>
	protected void CreateDialog_ConfirmSortie( FieldDef.Grid selectGrid, FieldDef.UnitMovePrediction unitPredict, FieldDef.NPCDetail npcInfo, bool startCheckedFleet, SSvBattleShipBaseData shipBaseData, Action<bool> responseCallback )
	{
		// Rebuilt on every call, so the confirmation always reflects this unit.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.CONFIRM_SORTIE;

		this.SafeDestroyInstance( ref m_DialogConfirmSortieInstance );
		this.m_DialogConfirmSortieInstance = UIManager.Instantiate( m_DialogConfirmSortiePrefab, "ui_fore" );
		WindowBase wb = m_DialogConfirmSortieInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogConfirmSortieInstance );
			if( m_DispDialogLayer2 == DIALOG_LAYER2.CONFIRM_SORTIE ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
		};

		var dialogConfirmSortie = this.m_DialogConfirmSortieInstance.GetComponent<FieldmapDialogConfirmSortie>();
		dialogConfirmSortie.m_UI               = this.UI;
		dialogConfirmSortie.UnitPredict        = unitPredict;
		dialogConfirmSortie.EnabledAttackType  = this.m_CommData.GetEnabledAttackType(selectGrid, unitPredict.unit, npcInfo, false, shipBaseData);
		dialogConfirmSortie.IsMoveFleetAttack  = startCheckedFleet;

		FieldDef.Fleet fleetInfo = null;

		List<FieldDef.Fleet> fleetArr = this.m_CommData.getFleetListByFieldGrid( unitPredict.unit.curr_grid );		// 元の位置から取得
		if ( fleetArr != null && fleetArr.Count > 0 ) {
			fleetInfo = fleetArr[ 0 ];
		}

		// Each attack type chooses how the sortie is sent. MOVE_FLEET hands over to the move-fleet
		// confirmation, whose result nulls this OK callback before answering. DEPART_FLEET_ATTACK
		// sends shipBaseData.id as the commander. MOVE_FLEET_ATTACK sends the fleet's type. NORMAL
		// sends 0 without a fleet move.
		dialogConfirmSortie.OKButtonCallback = ( attackType ) => {
			switch ( attackType ) {
				case FieldmapCommData.ATTACK_TYPE.MOVE_FLEET:
				{
					this.CreateDialog_ConfirmMoveFleet(fleetInfo, selectGrid, result => {
						dialogConfirmSortie.OKButtonCallback = null;
						if(responseCallback != null) {
							responseCallback(result);
						}
					}, ( ) => {
					     this.CloseCurrentWindow( WINDOW_LAYER_2 );
					});
				}
				break;
				
				case FieldmapCommData.ATTACK_TYPE.DEPART_FLEET_ATTACK:
				{
					// The confirmation text key depends on whether the player's reign value is 3
					// or more.
					var text = Localization.instance.Get(PlayerContext.resource.reign >= 3 ? "BATTLEFIELD_LABEL_CONFIRM_MOVE_FLEET_ATTACK" : "BATTLEFIELD_LABEL_CONFIRM_MOVE_FLEET_ATTACK_NO_REIGN").Replace("[COMMANDER_01]", shipBaseData.name);
					OpenConfirmDialog(text, ( ) => {
						this.ExecSortie(dialogConfirmSortie, selectGrid, unitPredict, npcInfo, true, shipBaseData.id, result => {
							if( responseCallback != null ) {
								responseCallback( result );
							}
						}, result => {
							// A refused request resumes the confirmation's buttons so the user can
							// retry.
							if( !result ) {
								dialogConfirmSortie.ResumeButtons();
							}
						});
					}, ( ) => {
						dialogConfirmSortie.ResumeButtons();
				   });
				}
				break;

				case FieldmapCommData.ATTACK_TYPE.MOVE_FLEET_ATTACK:
				{
					OpenConfirmDialog( Localization.instance.Get("BATTLEFIELD_LABEL_CONFIRM_MOVE_FLEET_ATTACK").Replace("[COMMANDER_01]",fleetInfo.name), ( ) => {
						this.ExecSortie(dialogConfirmSortie, selectGrid, unitPredict, npcInfo, true, fleetInfo.type, result => {
							if( responseCallback != null ) {
								responseCallback(result);
							}
						}, result => {
							if(!result) {
								dialogConfirmSortie.ResumeButtons();
							}
						});
					}, ( ) => {
						dialogConfirmSortie.ResumeButtons();
				   });
				}
				break;

				case FieldmapCommData.ATTACK_TYPE.NORMAL:
				{
					this.ExecSortie(dialogConfirmSortie, selectGrid, unitPredict, npcInfo, false, 0, result => {
						if(responseCallback != null) {
							responseCallback(result);
						}
					}, result => {
						if(!result) {
							dialogConfirmSortie.ResumeButtons();
						}
					});
				}
				break;
			}
		};
		// Cancel resets only layer 2, returning to the unit list.
		dialogConfirmSortie.CancelButtonCallback = ( ) => {
			this.CloseCurrentWindow( WINDOW_LAYER_2);
		};
	}

	/// <summary>
	/// npcDetailID stays 0 when no NPC is targeted. requestCallback reports whether the request was
	/// accepted, and responseCallback reports the server outcome.
	/// </summary>
	protected void ExecSortie(FieldmapDialogConfirmSortie dialogConfirmSortie, FieldDef.Grid selectGrid, FieldDef.UnitMovePrediction unitPredict, FieldDef.NPCDetail npcInfo, bool isFleetMove, int commanderID, Action<bool> responseCallback, Action<bool> requestCallback )
	{
		var unit = unitPredict.unit;
		long npcDetailID = 0;
		if ( npcInfo != null ) {
			npcDetailID = npcInfo.uniqueID;
		}

		if ( this.m_CommData.RequestSortieUnit(
			unit.unit_grid,
			unit.index,
			selectGrid,
			npcDetailID,
			isFleetMove,
			commanderID,
			PivotGrid,
			success => {
			// If a cut-in opens, responseCallback waits for its end. Only layer 2 is closed now,
			// while OTHER on layer 1 lets the sweep close the unit list. Without a cut-in, or on
			// failure, the response is sent now and every layer is closed.
			bool isPlaying = false;
			if ( success ) {
				this.CreateEffectUnitMovements();
				this.CreateEffectTransitionMarkers();
				this.CreateEffectReinforcementMarkers();
				this.CreateEffectBattleReportMarkers();
				this.UpdateSortieWindow();
				this.SetReloadTimeIfUpdating( this.m_CommData.getUnitMoveCompleteTime() );
				this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );

				FieldmapCutin cutin = FieldmapCutin.Open( this.m_CommData.getMessageMobileSuitID(), this.m_CommData.getMessagePilotID(), this.m_CommData.getMessagePilotComment(), "ui_fore" );
				if ( cutin != null ) {
					// In the tutorial skit step, an extra end handler is added before the common
					// one.
					if( UI != null && UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_SKIT3_PLAY ) {
						cutin.PlayEndCallback += ( ) => UI.V2PlaySkit3();
					}
					cutin.PlayEndCallback += ( ) => {
						this.OtherDialogSet( false );
						if( responseCallback != null ) {
							responseCallback( true );
						}
					};
					this.OtherDialogSet( true );
					isPlaying = true;
					cutin.Play();
				}
			} else {
				if ( responseCallback != null ) {
					responseCallback( false );
				}
			}
			// Nulling the OK callback stops the same confirmation from sending a second sortie.
			dialogConfirmSortie.OKButtonCallback = null;
			this.CloseCurrentWindow( isPlaying ? WINDOW_LAYER_2 : WINDOW_LAYER_ALL );
		})) {
			if( requestCallback != null ) {
				requestCallback( true );
			}
		}
		else {
			if( requestCallback != null ) {
				requestCallback( false );
			}
		}

	}

	protected void ExecMoveFleet( FieldDef.Grid selectGrid, FieldDef.Fleet fleetInfo, Action<bool> responseCallback )
	{
		// The ship id comes from the fleet type's base data. Markers and reload time update only
		// on success, but responseCallback always gets the result.
		SSvBattleShipBaseData shipBaseData = DataContext.GetBattleShipBaseData( fleetInfo.type );
		if ( this.m_CommData.RequestMoveFleet( fleetInfo.grid, selectGrid, shipBaseData.id, PivotGrid, success => {
			if ( success ) {
				this.CreateEffectTransitionMarkers();
				this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime( ) );
			}
			if( responseCallback != null ) {
				responseCallback( success );
			}
		} ) ) {
		}
	}

	protected void ExecDeployFleet( FieldDef.Grid selectGrid, int shipId, Action<bool> responseCallback )
	{
		// Deploys from the castle. The refresh and the result follow the same pattern as
		// ExecMoveFleet.
		if ( this.m_CommData.RequestDeployFleet( selectGrid, shipId, PivotGrid, success => {
			if ( success ) {
				this.CreateEffectTransitionMarkers();
				this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );
			}
			if( responseCallback != null ) {
				responseCallback( success );
			}
		} ) ) {
		}
	}
	
	/// <summary>
	/// Rebuilt on every call.
	/// </summary>
	protected void CreateDialog_ConfirmReinforce( FieldDef.Grid selectGrid, FieldDef.UnitMovePrediction unitPredict )
	{
		FieldDef.Unit targetUnit = unitPredict.unit;

		this.m_DispDialogLayer2 = DIALOG_LAYER2.CONFIRM_REINFORCE;

		this.SafeDestroyInstance( ref m_DialogConfirmReinforceInstance );
		this.m_DialogConfirmReinforceInstance = UIManager.Instantiate( m_DialogConfirmReinforcePrefab, "ui_fore" );
		WindowBase wb = m_DialogConfirmReinforceInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogConfirmReinforceInstance );
			if( m_DispDialogLayer2 == DIALOG_LAYER2.CONFIRM_REINFORCE ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
		};

		var dialogConfirmReinforce = this.m_DialogConfirmReinforceInstance.GetComponent<FieldmapDialogConfirmReinforce>();
		dialogConfirmReinforce.UnitPredict        = unitPredict;
		dialogConfirmReinforce.OKButtonCallback  = ( ) => {
			if ( this.m_CommData.RequestReinforceStart( targetUnit.unit_grid, targetUnit.index,
			                                           selectGrid,
			                                           PivotGrid,
			                                           success => {
				// With a cut-in, the windows close fully when it ends; until then only layer 2
				// closes and OTHER holds layer 1. Without one, all layers close now.
				bool isPlaying = false;
				if ( success ) {
					this.CreateEffectUnitMovements();
					this.CreateEffectTransitionMarkers();
					this.CreateEffectReinforcementMarkers();
					this.CreateEffectBattleReportMarkers();
					this.UpdateSortieWindow();
					this.SetReloadTimeIfUpdating( this.m_CommData.getUnitMoveCompleteTime() );
					this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime() );

					FieldmapCutin cutin = FieldmapCutin.Open( this.m_CommData.getMessageMobileSuitID(), this.m_CommData.getMessagePilotID(), this.m_CommData.getMessagePilotComment(), "ui_fore" );
					if ( cutin != null ) {
						cutin.PlayEndCallback += ( ) => {
							this.OtherDialogSet( false );
							this.CloseCurrentWindow();
						};
						this.OtherDialogSet( true );
						isPlaying = true;
						cutin.Play();
					}
				}
				this.CloseCurrentWindow( isPlaying ? WINDOW_LAYER_2 : WINDOW_LAYER_ALL );
			})) {

			}
		};
		dialogConfirmReinforce.CancelButtonCallback = ( ) => {
			this.CloseCurrentWindow( WINDOW_LAYER_2);
		};
	}

	/// <summary>
	/// ダイアログ表示（艦隊帰還確認）
	/// </summary>
	protected void CreateDialog_ConfirmReturnFleet( FieldDef.Fleet fleetInfo, Action cancelCallback )
	{
		// Placed on the "overlay" layer and rebuilt on every call.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.CONFIRM_RETURN_FLEET;

		this.SafeDestroyInstance( ref m_DialogConfirmReturnFleetInstance );
		this.m_DialogConfirmReturnFleetInstance = UIManager.Instantiate( m_DialogConfirmReturnFleetPrefab, "overlay" );
		WindowBase wb = m_DialogConfirmReturnFleetInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogConfirmReturnFleetInstance );
			if( m_DispDialogLayer2 == DIALOG_LAYER2.CONFIRM_RETURN_FLEET ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
		};

		var dialogConfirmReturnFleet = this.m_DialogConfirmReturnFleetInstance.GetComponent<FieldmapDialogConfirmReturnFleet>();
		var shipBaseData = DataContext.GetBattleShipBaseData( fleetInfo.type );
		dialogConfirmReturnFleet.fleetName       = fleetInfo.name;
		dialogConfirmReturnFleet.shipBaseData    = shipBaseData;
		dialogConfirmReturnFleet.gridFrom        = fleetInfo.grid;

		// The destination carries only the war's castle field id.
		FieldDef.Grid gridTo = new FieldDef.Grid();
		gridTo.FieldID = this.WarInfo.castle_field_id;
		dialogConfirmReturnFleet.gridTo      = gridTo;
		dialogConfirmReturnFleet.OKButtonCallback = ( ) => {
			// Ends the deployment at the fleet's grid. All windows close after the response.
			if ( this.m_CommData.RequestDeployFleetEnd( fleetInfo.grid, shipBaseData.id, PivotGrid, success => {
				if ( success ) {
					this.CreateEffectTransitionMarkers( );
					this.SetReloadTimeIfUpdating( this.m_CommData.getTransitionCompleteTime( ) );
				}
				this.CloseCurrentWindow( );
			} ) ) {

			}
		};
		// The cancel button runs cancelCallback and resets layer 2. The window's own close button
		// runs only cancelCallback, and its ClosedDelegate resets layer 2.
		dialogConfirmReturnFleet.CancelButtonCallback = ( ) => {
			if( cancelCallback != null ) {
				cancelCallback();
			}
			this.CloseCurrentWindow( WINDOW_LAYER_2 );
		};
		wb.CloseButtonDelegate = ( go ) =>
		{
			if( cancelCallback != null ) {
				cancelCallback();
			}
		};
	}

	/// <summary>
	/// ダイアログ表示（艦隊駐屯確認）
	/// </summary>
	protected void CreateDialog_ConfirmDeployFleet( SSvBattleShipBaseData shipBaseData, FieldDef.Grid grid, Action<bool> responseCallback, Action cancelCallback)
	{
		// The source grid is the castle. Cancel only runs cancelCallback, so the caller decides
		// which layers to reset.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.CONFIRM_DEPLOY_FLEET;

		this.SafeDestroyInstance( ref m_DialogConfirmDeployFleetInstance );
		this.m_DialogConfirmDeployFleetInstance = UIManager.Instantiate( m_DialogConfirmDeployFleetPrefab, "ui_fore" );
		WindowBase wb = m_DialogConfirmDeployFleetInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogConfirmDeployFleetInstance );
			if( m_DispDialogLayer2 == DIALOG_LAYER2.CONFIRM_DEPLOY_FLEET ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
		};

		var dialogConfirmDeployFleet = this.m_DialogConfirmDeployFleetInstance.GetComponent<FieldmapDialogConfirmDeployFleet>();
		dialogConfirmDeployFleet.Mode         = FieldmapDialogConfirmDeployFleet.MODE.DEPLOY;
		dialogConfirmDeployFleet.fleetName    = null;
		dialogConfirmDeployFleet.shipBaseData = shipBaseData;

		FieldDef.Grid gridFrom = new FieldDef.Grid();
		gridFrom.FieldID = this.WarInfo.castle_field_id;
		dialogConfirmDeployFleet.gridFrom     = gridFrom;
		dialogConfirmDeployFleet.gridTo       = grid;
		dialogConfirmDeployFleet.OKButtonCallback = ( ) =>
		{
			this.ExecDeployFleet( grid, shipBaseData.id, result => {
				if( responseCallback != null ) {
					responseCallback( result );
				}
			} );
		};
		dialogConfirmDeployFleet.CancelButtonCallback = ( ) => {
			if( cancelCallback != null ) {
				cancelCallback();
			}
		};
	}

	/// <summary>
	/// ダイアログ表示（艦隊移動確認）
	/// </summary>
	protected void CreateDialog_ConfirmMoveFleet(FieldDef.Fleet fleetInfo, FieldDef.Grid grid, Action<bool> responseCallback, Action cancelCallback)
	{
		// Returns before touching layer 2 when the fleet type has no ship data, so no dialog
		// opens.
		SSvBattleShipBaseData shipBaseData = DataContext.GetBattleShipBaseData( fleetInfo.type );
		if ( shipBaseData == null)
			return;

		// Shares the deploy confirmation's instance field and layer value and switches it to MOVE
		// mode. Opening it replaces any open deploy confirmation.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.CONFIRM_DEPLOY_FLEET;

		this.SafeDestroyInstance( ref m_DialogConfirmDeployFleetInstance );
		this.m_DialogConfirmDeployFleetInstance = UIManager.Instantiate( m_DialogConfirmDeployFleetPrefab, "ui_fore" );
		WindowBase wb = m_DialogConfirmDeployFleetInstance.GetComponentInChildren<WindowBase>();
		wb.ClosedDelegate += delegate( WindowBase wbase ) {
			this.SafeDestroyInstance( ref m_DialogConfirmDeployFleetInstance );
			if( m_DispDialogLayer2 == DIALOG_LAYER2.CONFIRM_DEPLOY_FLEET ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
		};

		var dialogConfirmDeployFleet = this.m_DialogConfirmDeployFleetInstance.GetComponent<FieldmapDialogConfirmDeployFleet>();
		dialogConfirmDeployFleet.Mode            = FieldmapDialogConfirmDeployFleet.MODE.MOVE;
		dialogConfirmDeployFleet.fleetName       = fleetInfo.name;
		dialogConfirmDeployFleet.shipBaseData    = shipBaseData;
		dialogConfirmDeployFleet.gridFrom        = fleetInfo.grid;
		dialogConfirmDeployFleet.gridTo          = grid;
		dialogConfirmDeployFleet.OKButtonCallback = delegate ( ) {
			this.ExecMoveFleet( grid, fleetInfo, result => {
				if( responseCallback != null ) {
					responseCallback( result );
				}
			} );
		};
		dialogConfirmDeployFleet.CancelButtonCallback = delegate ( ) {
			if( cancelCallback != null ) {
				cancelCallback();
			}
		};
	}

	/// <summary>
	/// ダイアログ表示（ユニット割り当て確認）
	/// </summary>
	protected void CreateDialog_ConfirmAssign( FieldDef.Unit unit, FieldDef.Grid selectGrid, FieldDef.Fleet fleetInfo )
	{
		// The shown index is one-based: unit index 0 appears as 1.
		string messageNum = Localization.instance.Get( "OTHER_UNIT_INDEX" ).Replace( "[VALUE_01]", (unit.index + 1).ToString() );
		string messageName = string.Empty;


		FieldDef.Mapchip mapchipInfo = this.m_CommData.getMapchip( selectGrid );
		// A custom land name wins. Otherwise the fleet's ship name is used when a fleet exists and
		// the mapchip is neither type 4 nor state 3. In any other case the field detail name is
		// used. A failed lookup leaves the name empty.
		if ( !string.IsNullOrEmpty( mapchipInfo.customName ) ) {
			messageName = mapchipInfo.customName;
		}
		else if ( mapchipInfo.type != 4
		       && mapchipInfo.state != 3
		       && fleetInfo != null ) {
			SSvBattleShipBaseData bsData = DataContext.GetBattleShipBaseData( fleetInfo.type );
			if ( bsData != null ) {
				messageName = bsData.name;
			}
		}
		else {
			SSvFieldDetailBaseData bdData = DataContext.GetFieldDetailBaseData(mapchipInfo.fieldDetailType);
			if ( bdData != null ) {
				messageName = bdData.name;
			}
		}

		OpenConfirmDialog( Localization.instance.Get( "BATTLEFIELD_LABEL_CONFIRM_ASSIGN" ).Replace( "[VALUE_01]", messageNum ).Replace( "[COMMANDER_01]", messageName ),
			( ) =>
		{
			// A successful change refreshes the unit list.
			if ( this.m_CommData.RequestChangeUnitField( unit, selectGrid, success => {
				if( success ) {
					this.SetupDialog_UnitList( null );
				}
			} ) ) {
			}
		},
			( ) =>
		{
		} );
	}

	/// <summary>
	/// Runs from NextUpdateDelegate and removes itself only once the request is accepted, so it
	/// retries every frame until then.
	/// </summary>
	private void UpdateAssignUnitList( )
	{
		if ( this.m_CommData.RequestAssignUnitList( success => {
			if( success ) {
				this.SetupDialog_UnitList( null );
			}
		} ) ) {
			this.NextUpdateDelegate -= UpdateAssignUnitList;
		}
	}

	/// <summary>
	/// ダイアログ表示（注意文）
	/// </summary>
	protected void CreateDialog_Caution( string message, string layer, Action okDelegate, Action cancelDelegate )
	{
		// The caller chooses the UI layer. An existing caution instance is reused, keeping its
		// first message and callbacks.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.CAUTION;

		if ( this.m_DialogCautionInstance == null ) {
			this.m_DialogCautionInstance = UIManager.Instantiate( m_DialogCautionPrefab, layer );
			WindowBase wb = this.m_DialogCautionInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogCautionInstance );
				if( m_DispDialogLayer2 == DIALOG_LAYER2.CAUTION ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
			};

			var dialogCaution = this.m_DialogCautionInstance.GetComponent<FieldmapDialogCaution>();
			dialogCaution.Message            = message;
			dialogCaution.OKButtonCallback  = ( ) => {
				if ( okDelegate != null ) {
					okDelegate();
				}
			};
			dialogCaution.CancelButtonCallback = ( ) => {
				if ( cancelDelegate != null ) {
					cancelDelegate();
				}
			};
		}
	}

	/// <summary>
	/// ダイアログ表示（NPC公開設定）
	/// </summary>
	protected void CreateDialog_NPCOpenRange( FieldDef.NPCDetail npcInfo, Action changeCallback )
	{
		// Reused while open, so npcInfo and changeCallback come from the call that created it.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.NPC_OPEN_RANGE;

		if ( this.m_DialogNPCOpenRangeInstance == null ) {
			this.m_DialogNPCOpenRangeInstance = UIManager.Instantiate( m_DialogNPCOpenRangePrefab, "ui_fore" );
			WindowBase wb = this.m_DialogNPCOpenRangeInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogNPCOpenRangeInstance );
				if( m_DispDialogLayer2 == FieldmapManagerBase.DIALOG_LAYER2.NPC_OPEN_RANGE ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
			};

			var dialogOpenRange = this.m_DialogNPCOpenRangeInstance.GetComponent<FieldmapDialogNPCOpenRange>();
			dialogOpenRange.npcInfo = npcInfo;
			dialogOpenRange.AllianceCallback = ( ) => {
				OpenConfirmDialog( Localization.instance.Get( "BATTLEFIELD_LABEL_NPC_OPEN_ALLIANCE" ).Replace( "[NPC_01]", npcInfo.npcName ),
					( ) => {
					// The alliance button sends type value 1 and the all button sends 2. Both
					// reset layer 2 after the response or on cancel. changeCallback is called
					// without a null check; both callers here pass one.
					if ( this.m_CommData.RequestNPCPublicTypeSet( npcInfo.uniqueID, 1, success => {
						if ( success ) {
							changeCallback();
						}
						this.CloseCurrentWindow( WINDOW_LAYER_2 );
					}) ) {
					}
				},
					( ) => {
					this.CloseCurrentWindow( WINDOW_LAYER_2 );
				});
			};
			dialogOpenRange.AllCallback = ( ) => {
				OpenConfirmDialog( Localization.instance.Get( "BATTLEFIELD_LABEL_NPC_OPEN_ALL" ).Replace( "[NPC_01]", npcInfo.npcName ),
					( ) => {
					if ( this.m_CommData.RequestNPCPublicTypeSet( npcInfo.uniqueID, 2, success => {
						if ( success ) {
							changeCallback();
						}
						this.CloseCurrentWindow( WINDOW_LAYER_2 );
					}) ) {
					}
				},
					( ) => {
					this.CloseCurrentWindow( WINDOW_LAYER_2 );
				});
			};
		}
	}

	protected void CreateDialog_SortieUnitDetail( List<FieldDef.UnitMovePrediction> predictList, int index, FieldDef.Grid selectGrid, FieldDef.NPCDetail npcInfo, bool startCheckedFleet, SSvBattleShipBaseData shipBaseData, FieldDef.Grid startGrid, Action<bool> responseCallback) {
		// Reused while open. The Setup arguments supply the data model for startGrid, a mismatch
		// test against the target grid's ground view, an enable test from the unit's availability
		// state, and the sortie and reinforce flags.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.UNIT_DETAIL;

		if ( this.m_DialogUnitDetialInstance == null ) {
			this.m_DialogUnitDetialInstance = UIManager.Instantiate( m_DialogUnitDetialPrefab, "ui" );
			WindowBase wb = this.m_DialogUnitDetialInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogUnitDetialInstance );
				if( this.m_DispDialogLayer2 == DIALOG_LAYER2.UNIT_DETAIL ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
			};

			var dialogDetail = this.m_DialogUnitDetialInstance.GetComponent<FieldmapDialogUnitDetail>();
			dialogDetail.Mode = FieldmapDialogUnitDetail.MODE.SORTIE;
			dialogDetail.Setup( ( ) => {
				return this.m_CommData.getUnitComposeDataModel( startGrid );
			}, ( msData, targetGrid ) => {
				var block = this.m_CommData.getMapchip( targetGrid );
				return UnitComposeUtil.IsTypeMismatch_ByGroundview( block.groundviewType, msData.mid );
			}, ( predict ) => {
				return FieldUtil.IsUnitSortieEnable( this.m_CommData.getUnitAvaiableState( predict, false ) );
			}, predictList, index,
				this.m_CommData.IsSortieEnable(selectGrid, npcInfo, shipBaseData ),
				this.m_CommData.IsReinforceEnable(selectGrid, npcInfo, shipBaseData ) );
			// Same alert chain as the unit list. A null prediction closes every layer.
			dialogDetail.SortieButtonCallback   = ( unitPredict ) => {
				if ( unitPredict != null ) {
					AlertWrapper_UnitSortie(unitPredict, npcInfo, ( ) => {
						this.CreateDialog_ConfirmSortie( selectGrid, unitPredict, npcInfo, startCheckedFleet, shipBaseData, responseCallback);
					}, true);
				}
				else {
					this.CloseCurrentWindow( WINDOW_LAYER_ALL );
				}
			};
			dialogDetail.ReinforceButtonCallback = ( unitPredict ) => {
				if ( unitPredict != null ) {
					AlertWrapper_UnitSortie(unitPredict, npcInfo, ( ) => {
						this.CreateDialog_ConfirmReinforce( selectGrid, unitPredict );
					}, false);
				}
				else {
					this.CloseCurrentWindow( WINDOW_LAYER_ALL );
				}
			};
			dialogDetail.ToShopButtonCallback   = ( ) => {
				// Opens the cost details of the suit on the current pager page, if any.
				var ms = dialogDetail.DataModel.GetUnit( dialogDetail.UnitPager.NowPage );
				if ( ms != null ) {
					CostDetailWindow.Open( "ui_fore", ms.view_cost_detail );
				}
			};
			dialogDetail.CloseButtonCallback    = ( ) => {
				this.CloseCurrentWindow( WINDOW_LAYER_2);
			};
			// Keeps the unit list's selection in step with the detail page.
			dialogDetail.PageUpdatedCallback    = ( page ) => {
				if ( this.m_DialogUnitListInstance != null ) {
					var unitList = this.m_DialogUnitListInstance.GetComponent<FieldmapDialogUnitList>();
					unitList.ForceSelect( page );
				}
			};
			// Refreshes comm data for the grid, then the unit list, then this detail view, in that
			// order.
			dialogDetail.UnitRefreshCallback    = () => {
				this.m_CommData.UpdateSortieUnitDataExternal( selectGrid );
				this.SetupDialog_UnitList( startGrid );
				this.SetupDialog_UnitDetail();
			};
		}
	}


	protected void CreateDialog_BatchAssignUnitDetail( Func<UnitComposeDataModel> dataModelDelegate, List<FieldDef.UnitMovePrediction> predictList, int index )
	{
		// Batch-assign variant. The mismatch test uses the war's ground type for every grid, the
		// enable test always returns false, and sortie and reinforce are both off.
		this.m_DispDialogLayer2 = DIALOG_LAYER2.UNIT_DETAIL;

		if ( this.m_DialogUnitDetialInstance == null ) {
			this.m_DialogUnitDetialInstance = UIManager.Instantiate( m_DialogUnitDetialPrefab, "ui" );
			WindowBase wb = this.m_DialogUnitDetialInstance.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogUnitDetialInstance );
				if( this.m_DispDialogLayer2 == DIALOG_LAYER2.UNIT_DETAIL ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
			};

			var dialogDetail = this.m_DialogUnitDetialInstance.GetComponent<FieldmapDialogUnitDetail>();
			dialogDetail.Mode = FieldmapDialogUnitDetail.MODE.BATCH_ASSIGN;
			dialogDetail.Setup( dataModelDelegate, ( msData, targetGrid ) => {
				return UnitComposeUtil.IsTypeMismatch( this.WarInfo.ground_type, msData.mid );
			}, ( predict ) => {
				return false;
			}, predictList, index, false, false);
			dialogDetail.ToShopButtonCallback   = ( ) => {
				var ms = dialogDetail.DataModel.GetUnit( dialogDetail.UnitPager.NowPage );
				if ( ms != null ) {
					CostDetailWindow.Open( "ui_fore", ms.view_cost_detail );
				}
			};
			dialogDetail.CloseButtonCallback    = ( ) => {
				this.CloseCurrentWindow( WINDOW_LAYER_2 );
			};
			dialogDetail.PageUpdatedCallback    = ( page ) => {
			};
			// Refreshes comm data with no grid, then redraws the detail view.
			dialogDetail.UnitRefreshCallback    = () => {
				this.m_CommData.UpdateSortieUnitDataExternal( null );
				this.SetupDialog_UnitDetail();
			};
		}
	}

	protected void SetupDialog_UnitDetail( )
	{
		if ( this.m_DialogUnitDetialInstance != null ) {
			var dialogDetail = this.m_DialogUnitDetialInstance.GetComponent<FieldmapDialogUnitDetail>();
			dialogDetail.Refresh();
		}
	}

	protected void CreateDialog_BattleQuickDetail()
	{
		// Unlike most layer-1 dialogs, this one fires neither WindowOpenedDelegate nor
		// WindowClosedDelegate.
		this.m_DispDialogLayer1 = DIALOG_LAYER1.BATTLE_QUICK_DETAIL;

		if( this.m_DialogBattleQuickDetailInstane == null ) {
			this.m_DialogBattleQuickDetailInstane = BattleQuickDetailDialog.Create("ui_fore", this.WarInfo.rule );
			WindowBase wb = m_DialogBattleQuickDetailInstane.GetComponentInChildren<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogBattleQuickDetailInstane );
				if( m_DispDialogLayer1 == DIALOG_LAYER1.BATTLE_QUICK_DETAIL ) this.m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			};
		}
	}

	/// <summary>
	/// In LAND_INFO mode an owned or alliance grid yields MY_BASE for mapchip type 4, or for type 5
	/// with state 3. Otherwise it yields MINE with no fleet, TRANSITIONING when the first fleet has
	/// task_end_tm above 0, and SHIP when it does not. Other owners yield NORMAL. FLEET_TARGET mode
	/// always yields NORMAL.
	/// </summary>
	protected FieldmapDialogLandInfo.DIALOG_TYPE getDialogLandInfoType( FieldDef.Grid grid )
	{
		switch ( selectGridMode ) {
		case GRID_MODE.LAND_INFO:
			var ownerState = m_CommData.getMapchipOccupyState( grid );
			if ( ownerState == FieldDef.TERRITORY_KIND.MINE || ownerState == FieldDef.TERRITORY_KIND.MY_ALLIANCE ) {
				FieldDef.Mapchip mapchip = this.m_CommData.getMapchip( grid );
				if ( mapchip != null ) {
					if ( mapchip.type == 4
						|| ( mapchip.type == 5 && mapchip.state == 3 ) ) {
						return FieldmapDialogLandInfo.DIALOG_TYPE.MY_BASE;
					}
				}

				var fleetInfoList = m_CommData.getFleetListByFieldGrid( grid );
				if ( fleetInfoList == null || fleetInfoList.Count == 0 ) {
					return FieldmapDialogLandInfo.DIALOG_TYPE.MINE;
				}
				else {
					FieldDef.Fleet fleetInfo = fleetInfoList[ 0 ];
					if ( fleetInfo.task_end_tm > 0 ) {
						return FieldmapDialogLandInfo.DIALOG_TYPE.TRANSITIONING;
					}
					else {
						return FieldmapDialogLandInfo.DIALOG_TYPE.SHIP;
					}
				}
			}
			else {
				return FieldmapDialogLandInfo.DIALOG_TYPE.NORMAL;
			}
		case GRID_MODE.FLEET_TARGET:
			return FieldmapDialogLandInfo.DIALOG_TYPE.NORMAL;
		default:
			return FieldmapDialogLandInfo.DIALOG_TYPE.NORMAL;
		}
	}


	/// <summary>
	/// With landSelect true, the type lists land plus whichever of NPC and report exist, or NONE
	/// when neither does. With landSelect false, only NPC and report together give NPC_OR_REPORT;
	/// either one alone gives NONE.
	/// </summary>
	protected FieldmapDialogSelectFleetOrNPC.SELECT_TYPE getDialogSelectFleetOrNPCSelectType( bool landSelect, bool npcExists, bool reportExists ) {
		FieldmapDialogSelectFleetOrNPC.SELECT_TYPE selectType = FieldmapDialogSelectFleetOrNPC.SELECT_TYPE.NONE;
		if ( landSelect ) {
			if ( npcExists && reportExists ) {
				selectType = FieldmapDialogSelectFleetOrNPC.SELECT_TYPE.LAND_OR_NPC_OR_REPORT;
			}
			else if ( npcExists ) {
				selectType = FieldmapDialogSelectFleetOrNPC.SELECT_TYPE.LAND_OR_NPC;
			}
			else if ( reportExists ) {
				selectType = FieldmapDialogSelectFleetOrNPC.SELECT_TYPE.LAND_OR_REPORT;
			}
		}
		else {
			if ( npcExists && reportExists ) {
				selectType = FieldmapDialogSelectFleetOrNPC.SELECT_TYPE.NPC_OR_REPORT;
			}
		}
		return selectType;
	}

	/// <summary>
	/// Reuses the rename dialog on layer 2, seeded with a placeholder field named after the grid's
	/// string form and with the title key switched to the shortcut title.
	/// </summary>
	private void AddShortcut(FieldDef.Grid grid)
	{
		if( m_DispDialogLayer2 == DIALOG_LAYER2.NONE && WindowOpenedDelegate != null ) {
			WindowOpenedDelegate();
		}

		this.m_DispDialogLayer2 = DIALOG_LAYER2.RENAME_LAND;

		if ( this.m_DialogRenameInstance == null ) {
			this.m_DialogRenameInstance = UIManager.Instantiate( m_DialogRenamePrefab, "ui" );
			WindowBase wb = m_DialogRenameInstance.GetComponent<WindowBase>();
			wb.ClosedDelegate += delegate( WindowBase wbase ) {
				this.SafeDestroyInstance( ref m_DialogRenameInstance );
				if( m_DispDialogLayer2 == DIALOG_LAYER2.RENAME_LAND ) this.m_DispDialogLayer2 = DIALOG_LAYER2.NONE;
				if( m_DispDialogLayer2 == DIALOG_LAYER2.NONE && WindowClosedDelegate != null ) WindowClosedDelegate();
			};

			var dialog = this.m_DialogRenameInstance.GetComponent<FieldmapDialogRenameLand>();

			FieldDef.OwnFieldDetail dummyField = new FieldDef.OwnFieldDetail();
			dummyField.name = grid.ToString();

			dialog.ownField = dummyField;
			dialog.m_TxtTitle.key = "BATTLEFIELD_SHORTCUT_TITLE";
			dialog.m_ButtonCallback = ( newName ) => {
				// A null name means the user cancelled. The dialog closes in both cases, and the
				// shortcut window is refreshed only on success.
				if ( newName != null ) {
					this.m_CommData.RequestAddJumpGridShortcut( grid, newName, success => {
						if ( success ) {
							this.UpdateShortcutWindow();
						}
					});
				}
				wb.Close();
			};
		}
	}
	
	private void DeleteShortcut(int index)
	{
		// The shortcut windows refresh only after a successful delete.
		this.m_CommData.RequestDeleteJumpGridShortcut( index, success => {
			if ( success ) {
				this.UpdateShortcutWindow();
			}
		} );
	}

	// レポートの詳細を表示する
	protected bool ToReportDetail( FieldDef.BattleReport report )
	{
		// Returns whether the request was accepted. On success, battle_manager is loaded
		// additively before the static response is set, and then the battle scene opens with the
		// is_from_field flag.
		bool ret = this.m_CommData.RequestReportBattleDetail( report, success => {
			if ( success ) {
				SceneManager.LoadAdditive( "battle_manager" );
				BattleManager.ReportBattleDetailResponse = this.m_CommData.getBattleDetailResponse();
				SceneManager.ChangeScene( "battle_scene", SceneManager.Type.Object, true, new KeyValuePair<string, object>( "is_from_field", true ) );
			}
		});
		return ret;
	}


	// ----------------------------- [Effect] -----------------------------
	/// <summary>
	/// 発見サイン呼出ポップアップを直列表示
	/// </summary>
	protected void CreateEffectDiscoveryCautionSign( int type, List<SSvFieldMapNPCPilotInfo> npcPilotList ) {
		// Convenience overload with no completion callback.
		CreateEffectDiscoveryCautionSign(type, npcPilotList, null);
	}
	protected void CreateEffectDiscoveryCautionSign( int type, List<SSvFieldMapNPCPilotInfo> npcPilotList, Action callback ) {
		// Only one caution sign exists at a time; a call made while one is showing is ignored,
		// callback included. type is clamped to the prefab array, so 5 becomes 1 and -1 becomes 0.
		// When the sign is destroyed, layer 1 clears and the NPC info popups start with the same
		// list, type and callback.
		if( m_EffectDiscoveryCautionInstance == null ) {
			m_DispDialogLayer1 = DIALOG_LAYER1.EFF_DISCOVERY_CAUTION;
			type = Mathf.Clamp(type, 0, m_EffectDiscoveryCautionPrefab.Length-1);
			m_EffectDiscoveryCautionInstance = UIManager.Instantiate( m_EffectDiscoveryCautionPrefab[type], "ui_fore" );
			FieldmapEffectSignCaution effect = m_EffectDiscoveryCautionInstance.GetComponent<FieldmapEffectSignCaution>();
			effect.onDestroyDelegate = ( ) => {
				m_EffectDiscoveryCautionInstance = null;
				m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				ShowEffectList_DiscoveryInfoNPC(npcPilotList, type, callback);
			};
		}
	}

	/// <summary>
	/// 発見した情報ポップアップを直列表示
	/// </summary>
	private void CreateEffectDiscoveryInfoNPC_Core( IEnumerator<SSvFieldMapNPCPilotInfo> e, int type, Action callback )
	{
		// Each popup's close action destroys it and recurses, so the popups show one after
		// another. When the enumerator runs out, the discovery objects are drawn, the NPC button
		// is unlocked and the callback runs.
		if( e.MoveNext() ) {
			m_EffectDiscoveryInfoNPCInstance = InstantiateEffectDiscoveryInfoNPC( e.Current, type, ( ) => {
				this.SafeDestroyInstance( ref m_EffectDiscoveryInfoNPCInstance );
				m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
				CreateEffectDiscoveryInfoNPC_Core( e, type, callback );
			} );
			m_DispDialogLayer1 = DIALOG_LAYER1.EFF_DISCOVERY_INFO_NPC;
		}
		else {
			CreateEffectDiscoveryObjects();
			UI.UnlockNPCButton();
			if( callback != null ) callback();
		}
	}
	/// <summary>
	/// The chain walks a private copy, so later changes to pilotList cannot invalidate the
	/// enumerator held across popups.
	/// </summary>
	protected void ShowEffectList_DiscoveryInfoNPC( List<SSvFieldMapNPCPilotInfo> pilotList, int type, Action callback ) {
		var listPilot = new List<SSvFieldMapNPCPilotInfo>();
		foreach( var iter in pilotList ) {
			listPilot.Add( iter );
		}
		CreateEffectDiscoveryInfoNPC_Core( listPilot.GetEnumerator(), type, callback );
	}
	
	/// <summary>
	/// レーダーソナー検索を表示し、発見物ポップアップを表示
	/// </summary>
	protected void CreateEffectDiscoveryRadar( FieldDef.Fleet fleet )
	{
		// When the radar ends and no scene change is pending, normal and special pilot lists are
		// fetched with the values 1 and 2. Both non-empty: sign 0 for the first list, then sign 1
		// chained through the callback. One non-empty: only its sign. Neither: the discovery
		// objects are drawn directly. The wall is removed in every case.
		var instance = InstantiateEffectDiscoveryRadar( fleet, ( ) => {
			if ( SceneManager.NextScene == null ) {	// シーン遷移中でない場合
				List<SSvFieldMapNPCPilotInfo> pilotList = m_CommData.getNewNPCPilotList(1);
				List<SSvFieldMapNPCPilotInfo> specialPilotList = m_CommData.getNewNPCPilotList(2);
				int count1 = pilotList.Count;
				int count2 = specialPilotList.Count;
				if ( count1 + count2 > 0 ) {
					if ( count1 > 0 && count2 > 0 ) {
						CreateEffectDiscoveryCautionSign( 0, pilotList, ( ) => {
							CreateEffectDiscoveryCautionSign( 1, specialPilotList );
						} );
					}
					else if ( count1 > 0 ) {
						CreateEffectDiscoveryCautionSign( 0, pilotList );
					}
					else if ( count2 > 0 ) {
						CreateEffectDiscoveryCautionSign( 1, specialPilotList );
					}
				}
				else {
					// 発見物表示
					CreateEffectDiscoveryObjects();
					UI.UnlockNPCButton();
				}
			}
			else {
				UI.UnlockNPCButton();
			}
			DeleteWallInvisible();
		} );
		// The input wall is added only when the hook returned an effect. The base returns null, so
		// no wall is added.
		if ( instance != null ) {
			CreateWallInvisible("overlay");
		}
	}

	/// <summary>
	/// ユニットの移動先表示
	/// </summary>
	protected void CreateEffectUnitMovements()
	{
		// Rebuilt from scratch: old markers are destroyed before each list of movements in the
		// dictionary is drawn.
		foreach ( var iter in this.m_EffectUnitMovementInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectUnitMovementInstanceList.Clear( );

		Dictionary<int, List<FieldDef.UnitMovement>> dic = m_CommData.getFieldUnitMovementsSortie();

		foreach ( var list in dic.Values ) {
			InstantiateEffectUnitMovement( list, m_EffectUnitMovementInstanceList );
		}
	}

	/// <summary>
	/// 艦隊移動(探索、駐屯）の目印表示
	/// </summary>
	protected void CreateEffectTransitionMarkers()
	{
		// Only fleets with a pending task end time get a marker.
		foreach ( var iter in this.m_EffectTransitionMarkerInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectTransitionMarkerInstanceList.Clear( );

		List<FieldDef.Fleet> fleetList = m_CommData.getAreaFleetList( );
		foreach ( var iter in fleetList ) {
			if ( iter.task_end_tm > 0 ) {
				InstantiateEffectTransitionMarker( iter, this.m_EffectTransitionMarkerInstanceList );
			}
		}
	}


	/// <summary>
	/// 増援中ユニットの目印表示
	/// </summary>
	protected void CreateEffectReinforcementMarkers()
	{
		foreach ( var iter in this.m_EffectReinforcementMarkerInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectReinforcementMarkerInstanceList.Clear();

		// One marker per reinforcement of the player's own units.
		List<FieldDef.UnitReinforcement> reinforceList = m_CommData.getOwnUnitReinforcements();
		foreach ( var iter in reinforceList ) {
			InstantiateEffectReinforcementMarker( iter, this.m_EffectReinforcementMarkerInstanceList );
		}
	}
	
	/// <summary>
	/// 発見オブジェクトの表示
	/// </summary>
	protected void CreateEffectDiscoveryObjects()
	{
		// 全て削除
		foreach ( var iter1 in this.m_EffectDiscoveryInstanceDic.Values ) {
			foreach ( var iter2 in iter1 ) {
				Destroy( iter2 );
			}
		}
		// All discovery objects are destroyed and rebuilt from the current list.
		this.m_EffectDiscoveryInstanceDic.Clear( );

		List<FieldDef.DiscoveryInfo> discoveryInfoList = m_CommData.getDiscoveryInfoList( );
		// Per-type counters let the hook offset objects of the same type. The array has three
		// slots, so type values must lie in 0 to 2.
		int[] indexArr = new int[ 3 ];
		foreach ( var iter in discoveryInfoList ) {

			// ディクショナリに登録
			if( !m_EffectDiscoveryInstanceDic.ContainsKey(iter.grid.FieldID) ) {
				// A grid's entry is created before the NPC filter, so a grid can keep an empty
				// list.
				m_EffectDiscoveryInstanceDic[ iter.grid.FieldID ] = new List<GameObject>();
			}

			// 同拠点に複数情報がある場合はNPCを優先する（表示オブジェクトを一つにする）
			if ( iter.type == FieldDef.DiscoveryInfo.TYPE.NPC
				&& (object)m_CommData.getFirstDiscoveryNPCInfoByFieldGrid(iter.grid) != (object)iter ) {
				// Only the first NPC on each grid is drawn, compared by reference. For NPCs A and
				// B on one grid and an item C elsewhere, A gets NPC index 0, B is skipped, and C
				// gets index 0 of its own type.
				continue;
			}

			// 発見情報を発見タイプ毎にカウントを取って表示（表示座標を変える為）一回に発見するのは最大3個
			InstantiateEffectDiscovery( iter, indexArr[ ( int )iter.type ], m_EffectDiscoveryInstanceDic[ iter.grid.FieldID ] );

			// The counters run across all grids, not per grid.
			++indexArr[ ( int )iter.type ];
		}
	}
	
	/// <summary>
	/// 撃墜済み拠点表示
	/// </summary>
	protected void CreateEffectDestroyedPoints()
	{
		// Rebuilds one marker per destroyed point.
		foreach ( var iter in this.m_EffectDestroyedPointInstanceList ) {
			Destroy( iter );
		}

		this.m_EffectDestroyedPointInstanceList.Clear();

		List<FieldDef.Grid> destroyedList = m_CommData.getDestroyedPointList();
		foreach ( var iter in destroyedList ) {
			InstantiateEffectDestroyedPoint( iter, this.m_EffectDestroyedPointInstanceList );
		}
	}
	
	protected void CreateUserInfoPlates()
	{
		// A null user list draws no plates after the old ones are removed.
		foreach ( var iter in this.m_UserInfoPlateList ) {
			Destroy( iter );
		}

		this.m_UserInfoPlateList.Clear();
		
		List<Tuple<FieldDef.User, FieldDef.Grid>> userList = m_CommData.getUserGridList();
		if ( userList != null ) {
			foreach ( var iter in userList ) {
				InstantiateUserInfoPlate( iter.Item1, iter.Item2, this.m_UserInfoPlateList );
			}
		}
	}

	protected void CreateTowerMarkers()
	{
		foreach ( var iter in this.m_TowerMarkerList ) {
			Destroy( iter );
		}

		this.m_TowerMarkerList.Clear();

		// Each tower grid is drawn with its mapchip and tower record. A null list draws none.
		List<FieldDef.Grid> towerList = m_CommData.getCurrentTowerList();
		if ( towerList != null ) {
			foreach ( var iter in towerList ) {
				var mapchip = m_CommData.getMapchip( iter );
				var towerImp = m_CommData.getTowerImpByFieldGrid( iter );
				InstantiateTowerInfoMarker( iter, mapchip, towerImp, this.m_TowerMarkerList );
			}
		}
	}
	
	/// <summary>
	/// Reports are grouped by field id. Each group gets a grid that carries only its FieldID.
	/// </summary>
	protected void CreateEffectBattleReportMarkers()
	{
		foreach ( var iter in this.m_EffectBattleReportInstanceList ) {
			Destroy( iter );
		}
		this.m_EffectBattleReportInstanceList.Clear();

		var allReports = m_CommData.getBattleReportsDictionary();
		foreach ( int fieldId in allReports.Keys ) {
			var grid = new FieldDef.Grid();
			grid.FieldID = fieldId;
			InstantiateEffectReportMarker(grid, allReports[fieldId], this.m_EffectBattleReportInstanceList);
		}
	}

	protected void CreateWallInvisible( string layer )
	{
		// Only one wall exists at a time. Repeated calls keep the first one.
		if ( this.m_WallInvisibleInstance == null ) {
			this.m_WallInvisibleInstance = UIManager.Instantiate( m_WallInvisiblePrefab, layer );
		}
	}

	protected void DeleteWallInvisible( )
	{
		this.SafeDestroyInstance( ref m_WallInvisibleInstance );
	}
	
	protected void CreateDragDropView( string layer )
	{
		// Only one drag-drop view exists at a time.
		if ( this.m_DragDropViewInstance == null ) {
			this.m_DragDropViewInstance = UIManager.InstantiatePanel( m_DragDropViewPrefab, layer );
		}
	}

	protected void DeleteDragDropView()
	{
		this.SafeDestroyInstance ( ref m_DragDropViewInstance );
	}

	/// <summary>
	/// Effect hooks return null and draw nothing in the base. Overrides add what they create to
	/// listObj, so the next rebuild or OnDestroy removes it. Among the callers here, only the radar
	/// uses the returned object.
	/// </summary>
	protected virtual GameObject InstantiateEffectUnitMovement( List<FieldDef.UnitMovement> movementList, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectDiscovery( FieldDef.DiscoveryInfo discoveryInfo, int index, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectDiscoveryRadar( FieldDef.Fleet fleet, Action endDelegate )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectDiscoveryInfoNPC( SSvFieldMapNPCPilotInfo pilotInfo, int type, Action callback )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectContainerPrize( FieldDef.Grid grid, FieldDef.ContainerPrize prize )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectTransitionMarker( FieldDef.Fleet fleet, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectReinforcementMarker( FieldDef.UnitReinforcement reinforce, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectDestroyedPoint( FieldDef.Grid grid, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateUserInfoPlate( FieldDef.User user, FieldDef.Grid grid, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateTowerInfoMarker( FieldDef.Grid grid, FieldDef.Mapchip landInfo, FieldDef.BaseList towerImpInfo, List<GameObject> listObj )
	{
		return null;
	}
	protected virtual GameObject InstantiateEffectReportMarker( FieldDef.Grid grid, List<FieldDef.BattleReport> reports, List<GameObject> listObj )
	{
		return null;
	}
	/// <summary>
	/// False in the base, which keeps CreateDialog_SelectFleetOrNPC from opening anything.
	/// </summary>
	protected virtual bool canCreateDialog_LandInfo()
	{
		return false;
	}
}
