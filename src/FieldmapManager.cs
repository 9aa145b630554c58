/*
 * Drives the scrolling field map scene. It holds a pivot position and a display scale, converts
 * between grid, world and screen coordinates, passes the pivot to the chip meshes, and decides
 * when to ask m_CommData for fresh map data. Callers mostly set properties or flags
 * (pivotPosition, selectGridPos, JumpToGrid, ForceReloadRequest), and the real work happens on the
 * next Update. Update runs a fixed sequence each frame: queued skits, a pending forced unit
 * assignment, a jump, pivot propagation, timed or distance-based reloads, zoom, move-range
 * animation, mesh refresh flags, grid selection handling and then queued popup messages. When a
 * map request succeeds, callback_RequestFieldMap rebuilds markers through the Instantiate
 * overrides, schedules the next reload, updates the mini map and queues result and quest skits,
 * which Update then plays one at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Overrides the base class's coordinate conversions and instantiate hooks with versions bound to
/// this scene's map camera, UI panel and prefabs. It also adds the reload scheduling, skit queue
/// and popup queue that Update drives.
/// </summary>
public class FieldmapManager : FieldmapManagerBase
{
	//==============================================================
	// public
	//==============================================================
	public FieldmapUI m_UI;
	public FieldmapObjectLandSelect m_ObjectLandSelectPrefab;
	public FieldmapObjectFleetSelect m_ObjectFleetSelectPrefab;
	public GameObject m_ObjectUserInfoPlate;
	public GameObject m_ObjectTowerMarkerPrefab;
	public GameObject m_EffectDiscoveryRadarPrefab;
	/// <summary>
	/// Indexed directly by discoveryInfo.hintType in InstantiateEffectDiscovery, so it needs one
	/// entry per hint type that the data can hold.
	/// </summary>
	public GameObject[] m_EffectDiscoveryHintPrefab;
	public GameObject m_EffectDiscoveryNPCPrefab;
	/// <summary>
	/// Indexed by discoveryInfo.containerType. A container type outside the array produces no
	/// object at all, rather than an exception.
	/// </summary>
	public GameObject[] m_EffectDiscoveryContainerPrefab;
	public GameObject m_EffectDiscoveryContainerPrizePrefab;
	/// <summary>
	/// InstantiateEffectDiscoveryInfoNPC clamps its type argument into this array's index range.
	/// For example, with 3 prefabs a type of 5 uses entry 2.
	/// </summary>
	public GameObject[] m_EffectDiscoveryInfoNPCPrefab;
	public GameObject m_EffectTransitionMarkerPrefab;
	/// <summary>
	/// Indexed by the value that m_Resources.GetDestroyEffectType returns, cast to int.
	/// </summary>
	public GameObject[] m_EffectDestroyedPointPrefab;
	public GameObject m_EffectReinforcementMarkerPrefab;
	public GameObject m_EffectReportMarkerPrefab;
	
	public UIRoot     m_UIRoot;
	public UIPanel    m_UIPanel;
	public Camera     m_UICamera;
	public Camera     m_MapCamera;

	/// <summary>
	/// Minimum gap, in TimeManager.CurrentTime units, between the last successful reload and any
	/// timed or forced reload. Update only reloads when CurrentTime exceeds max(m_MapReloadTime,
	/// m_LastMapReloadTime + this value).
	/// </summary>
	public int        m_ReloadMinInterval             = 1;

	/** プロパティ: pivotPosition */
	public Vector3 pivotPosition {
		get { return m_PivotPosition; }
		// Every write is clamped to the map bounds first, so m_PivotPosition never holds a point
		// outside the field once map info has loaded.
		set {
			Vector3	position = AdjustInsideField(value);
			// Only x and y are compared, so a change to z alone is stored but does not raise
			// m_PivotUpdated. Approximate comparison keeps rounding noise from the clamp from
			// re-triggering mesh updates.
			if(!Mathf.Approximately(m_PivotPosition.x, position.x) || !Mathf.Approximately(m_PivotPosition.y, position.y)) {
				m_PivotUpdated  =  true;
			}
			m_PivotPosition = position;
		}
	}
	
	/** プロパティ: dispScale */
	public float dispScale {
		get { return m_DispScale; }
		set {
			// Exact comparison: assigning the same value again does not set the flag, but any tiny
			// difference does. Update consumes the flag to rescale the mini map and the tutorial
			// arrow.
			if(m_DispScale != value) {
				m_DispScaleUpdated  =  true;
			}
			m_DispScale = value;
		}
	}
	
	/** プロパティ: dispScaleMin */
	public float dispScaleMin { get { return m_DispScaleMin; } }
	
	/** プロパティ: dispScaleMax */
	public float dispScaleMax { get { return m_DispScaleMax; } }
	
	/** プロパティ: selectGridPos */
	public FieldDef.Grid selectGridPos {
		// m_SelectGridPos keeps one entry per GRID_MODE value, so land-info selection and
		// fleet-target selection do not overwrite each other.
		get { return m_SelectGridPos[(int)selectGridMode]; }
		set {
			// Writes are dropped while fleet-target selection is waiting on its delayed callback
			// (m_UpdateSelectGridEnable false) or while a forced unit assignment is pending.
			if(m_UpdateSelectGridEnable && !m_ForceUnitAssignRequest) {
				if(selectGridMode == GRID_MODE.LAND_INFO) {
					// In LAND_INFO mode the Update handler is flagged only when the cell changes.
					// Clicking the same cell again does not reopen its dialog until Update has
					// invalidated the stored selection.
					if(m_SelectGridPos[(int)selectGridMode].col != value.col || m_SelectGridPos[(int)selectGridMode].row != value.row) {
						m_SelectGridUpdatedLandInfo  =  true;
					}
				}
				m_SelectGridPos[(int)selectGridMode] = value;
				// In FLEET_TARGET mode every write raises the flag, even for the same cell, so
				// each click re-runs the target check.
				if(selectGridMode == GRID_MODE.FLEET_TARGET) {
					m_SelectGridUpdatedFleetTarget  =  true;
				}
			}
		}
	}

	/** プロパティ: FleetTargetSelectDelegate */
	public System.Action<FieldDef.Grid> FleetTargetSelectDelegate { get; set; }
	
	/** プロパティ: currentFleetStartPos */
	public FieldDef.Grid currentFleetStartPos {
		get { return m_CurrentFleetStartPos; }
		set {
			m_CurrentFleetStartPos = value;
		}
	}
	
	/** プロパティ: currentFleetInfo */
	public FieldDef.Fleet currentFleetInfo {
		get { return m_CurrentFleetInfo; }
		set {
			m_CurrentFleetInfo = value;
		}
	}

	/** プロパティ: manageNPCRequest */
	public bool manageNPCRequest {
		get { return m_ManageNPCRequest; }
		set { m_ManageNPCRequest = value; }
	}
	
	/** プロパティ: forceUnitAssignRequest */
	public bool forceUnitAssignRequest {
		get { return m_ForceUnitAssignRequest; }
		set { m_ForceUnitAssignRequest = value; }
	}
	
	/** プロパティ: miniMap */
	public FieldmapMiniController miniMap { get { return m_MiniMap; } }

	//==============================================================
	// protected
	//==============================================================
	/** プロパティ: UI */
	protected override FieldmapUI UI {
		get { return m_UI; }
	}
	
	/** プロパティ: PivotGrid */
	protected override FieldDef.Grid PivotGrid {
		// Computed on every read by flooring the current pivot's continuous grid coordinates, so
		// it follows pivotPosition without any cached state.
		get {
			FieldDef.Grid	pivot = new FieldDef.Grid();
			World2Grid(pivotPosition.x, pivotPosition.y, out pivot.col, out pivot.row);
			return pivot;
		}
	}

	//==============================================================
	// private
	//==============================================================
	private const  float             m_MapReloadInterval             = (float)1.0f;
	/// <summary>
	/// Update requests a reload once the pivot has rested and is this many cells short of the
	/// loaded half view area. Example: with FieldmapCommData.halfViewAreaColNum of 16, a reload
	/// triggers at 13 or more columns from m_LastPivotGrid.
	/// </summary>
	private const  int               m_MapReloadMargin               = 3;
	/// <summary>
	/// Upper bound on the view area in cells. Awake switches to 33 (half size 16) whenever the size
	/// derived from the screen would exceed 24.75.
	/// </summary>
	private const  int               m_MaxViewAreaColNum             = 33;
	private const  int               m_MaxViewAreaRowNum             = 33;
	/// <summary>
	/// Lowest zoom used when the screen-derived view area is small. m_MaxZoomRate is the ratio of
	/// the highest zoom to the lowest, not an absolute scale.
	/// </summary>
	private const  float             m_MinZoomRate                   = 0.75f;
	private const  float             m_MaxZoomRate                   = 2.5f;
	/// <summary>
	/// Seconds each frame of the fleet move-range sprite animation stays on screen.
	/// </summary>
	private const  float             m_MoveRangePatternChangeTime    = 0.3f;
	private const  float             m_ShowFleetTargetWait           = 0.0f;
	private const  float             m_ReconnectTimeTutorialReportBattleDetail = 1.0f;
	/// <summary>
	/// Divisor for the radar effect scale. A search range equal to this value gives a scale of 1.
	/// </summary>
	private const  int               m_RadarBaseRange                = 5;

	/// <summary>
	/// Callback shape used by UpdateMiniMap's createFieldInfo: given an index, it fills out one
	/// entry's type, owner identifiers, quick-battle side and grid cell.
	/// </summary>
	private delegate void GetFieldInfo(out FieldDef.BaseList.TYPE type, out int userID, out int allianceID, out int nationID, out int battleQuickSide, out int col, out int row, int index);

	private Vector3                  m_PivotPosition                 = Vector3.zero;
	/// <summary>
	/// The pivot that was last pushed to the meshes. Update compares its grid cell with the new
	/// pivot's cell to decide whether to record a new last pivot grid.
	/// </summary>
	private Vector3                  m_LastPivotPos                  = Vector3.zero;
	private int                      m_ScreenChipNumX;
	private int                      m_ScreenChipNumY;
	private int                      m_ScreenBGNumX;
	private int                      m_ScreenBGNumY;
	private int                      m_ViewAreaColNum;
	private int                      m_ViewAreaRowNum;
	private int                      m_HalfViewAreaColNum;
	private int                      m_HalfViewAreaRowNum;
	private float                    m_DispScaleMin                  = 0.75f;
	private float                    m_DispScaleMax                  = 1.875f;
	private float                    m_DispScale                     = 1.0f;
	private bool                     m_MapStateUpdated               = false;
	private bool                     m_GridRefreshRequest            = false;
	/// <summary>
	/// The scheduled time for the next map reload. System.Int64.MaxValue means none is scheduled.
	/// SetReloadTimeIfUpdating only lowers it, and ForceReloadRequest sets it to 0.
	/// </summary>
	private long                     m_MapReloadTime                 = 0L;
	private bool                     m_MapReloadRequest              = false;
	private long                     m_LastMapReloadTime             = 0L;
	private bool                     m_PivotUpdated                  = false;
	/// <summary>
	/// Seconds since the pivot last moved. Distance-based reload checks start only after it reaches
	/// m_MapReloadInterval.
	/// </summary>
	private float                    m_PivotStopTime                 = 0.0f;
	/// <summary>
	/// Set when a fresh map response clamped the pivot somewhere else. It makes the next
	/// rested-pivot check reload regardless of distance.
	/// </summary>
	private bool                     m_ForceMapReload                = false;
	private bool                     m_DispScaleUpdated              = false;
	/// <summary>
	/// Two entries, one per GRID_MODE, created in Awake. Update invalidates both whenever no
	/// layer-1 dialog is open.
	/// </summary>
	private FieldDef.Grid[]          m_SelectGridPos                 = null;
	private FieldDef.Grid            m_CurrentFleetStartPos          = new FieldDef.Grid(0, 0);
	private FieldDef.Fleet           m_CurrentFleetInfo              = null;
	private bool                     m_SelectGridUpdatedLandInfo     = false;
	private bool                     m_SelectGridUpdatedFleetTarget  = false;
	private bool                     m_UpdateSelectGridEnable        = true;
	private bool                     m_ForceUnitAssignRequest        = false;
	private bool                     m_JumpRequest                   = false;
	private bool                     m_JumpCloseWindow               = false;
	private FieldDef.Grid            m_JumpGridPos                   = new FieldDef.Grid(0, 0);
	private bool                     m_InitialTargetCursor           = false;
	/// <summary>
	/// Pivot cell of the last map request that m_CommData accepted. It is the reference point for
	/// the distance-based reload check.
	/// </summary>
	private FieldDef.Grid            m_LastPivotGrid                 = new FieldDef.Grid(0, 0);
	private bool                     m_ManageNPCRequest              = false;
	private FieldmapMeshChipBase     m_MeshMapchipInstance           = null;
	private FieldmapMeshChipBase     m_MeshFleetsInstance            = null;
	private FieldmapMeshChipBase     m_MeshTerritoryInstance         = null;
	private FieldmapMeshChipBase     m_MeshMovableRangeInstance      = null;
	private FieldmapMeshBG           m_MeshBGInstance                = null;
	private FieldmapMeshBG           m_MeshMidBGInstance             = null;
	private FieldmapObjectLandSelect m_ObjectLandSelectInstance      = null;
	private FieldmapObjectFleetSelect m_ObjectFleetSelectInstance    = null;
	private GameObject               m_ConfirmDialogInstance         = null;
	private List<GameObject>         m_EffectDiscoveryRadarInstanceList = null;
	private List<GameObject>         m_EffectContainerPrizeInstanceList = null;
	private GameObject               m_TutorialArrow                 = null;
	private FieldDef.Grid            m_TutorialArrowGrid             = null;
	/// <summary>
	/// Sprite names keyed by field ID, filled lazily by getTerritoryPartsTypeString. It is cleared
	/// on every grid refresh and map state update, so entries never outlive the map data they came
	/// from.
	/// </summary>
	private Dictionary<int, string>  m_TerritoryCache                = null;
	private FieldmapMiniController   m_MiniMap                       = null;
	/// <summary>
	/// Markers that arrive at a cell, grouped by field ID. GetFirstMarkerInGrid uses it to find the
	/// earliest arrival on a cell.
	/// </summary>
	private MarkerListDic            m_MarkerListDic                 = null;
	private SkitInfo                 m_CurrentSkitInfo               = null;
	/// <summary>
	/// Created on first enqueue, which is why Update checks it for null. Only one entry is taken
	/// out at a time, into m_CurrentSkitInfo.
	/// </summary>
	private Queue<SkitInfo>          m_SkitInfoQueue                 = null;
	/// <summary>
	/// True from the moment a skit starts until its end callback runs. It keeps a second skit from
	/// starting and blocks land-info dialogs through canCreateDialog_LandInfo.
	/// </summary>
	private bool                     m_SkitPlaying                   = false;
	/// <summary>
	/// When true, no map request is ever sent. Reload flags are simply cleared.
	/// </summary>
	private bool                     m_AlreadyRetired                = false;
	private float                    m_MoveRangePatternTime          = 0.0f;
	private int                      m_MoveRangePatternCount         = 0;
	/// <summary>
	/// Each entry shows one batch of popup messages. Update runs at most one entry per frame, and
	/// only while m_PopupMessageLock is false.
	/// </summary>
	private Queue<System.Action>     m_PopupMessageQueue             = new Queue<System.Action>();
	private bool                     m_PopupMessageLock              = false;

	/** Awake */
	protected override void Awake()
	{
		// Resource lookups below depend on the scene arguments, so these must be set before any
		// GetGameObject_ call.
		m_Resources.SetSceneArgs(SceneManager.CurrentScene.args);

		// Screen size divided by 96 and 64, rounded up, plus a margin of 2 on each axis. Example:
		// 1920x1080 gives 22 by 19.
		m_ScreenChipNumX    =  Mathf.CeilToInt(Screen.width / 96f) + 2;
		m_ScreenChipNumY    =  Mathf.CeilToInt(Screen.height / 64f) + 2;
		m_ScreenBGNumX      =  Mathf.CeilToInt(Screen.width / 512f);
		m_ScreenBGNumY      =  Mathf.CeilToInt(Screen.height / 512f);

		// The view area is square, sized from the larger axis. With 22 and 19 the half size is 22,
		// giving a 45 by 45 area.
		m_HalfViewAreaColNum = m_HalfViewAreaRowNum  =  Mathf.Max(m_ScreenChipNumX, m_ScreenChipNumY);
		m_ViewAreaColNum    =  m_HalfViewAreaColNum * 2 + 1;
		m_ViewAreaRowNum    =  m_HalfViewAreaRowNum * 2 + 1;
		// Large screens cap the area at 33 by 33 and raise the minimum zoom so the capped area
		// still covers the screen. Example: 45 gives max(44/32, 44/32) = 1.375. An 800x480 screen
		// gives half size 11 and area 23, which keeps the 0.75 minimum.
		if(m_ViewAreaColNum > 24.75f || m_ViewAreaRowNum > 24.75f) {
			m_DispScaleMin      =  Mathf.Max((m_ViewAreaColNum - 1) / 32.0f, (m_ViewAreaRowNum - 1) / 32.0f);
			m_ViewAreaColNum    =  m_MaxViewAreaColNum;
			m_ViewAreaRowNum    =  m_MaxViewAreaRowNum;
			m_HalfViewAreaColNum =  (m_ViewAreaColNum - 1) / 2;
			m_HalfViewAreaRowNum =  (m_ViewAreaRowNum - 1) / 2;
		} else {
			m_DispScaleMin      =  m_MinZoomRate;
		}
		// Maximum zoom is always 2.5 times the minimum: 1.375 becomes 3.4375, and 0.75 becomes
		// 1.875.
		m_DispScaleMax      =  m_DispScaleMin * m_MaxZoomRate;
		// The map starts fully zoomed out. Going through the property also sets m_DispScaleUpdated
		// for the first Update.
		dispScale           =  m_DispScaleMin;

		m_SelectGridPos     =  new FieldDef.Grid[2];
		for(int i = 0; i < m_SelectGridPos.Length; ++i) {
			m_SelectGridPos[i]  =  new FieldDef.Grid(0, 0);
		}

		// Must come after the view-area sizes are set, because InitializeMeshObject derives each
		// mesh's polygon count from them.
		m_MeshMapchipInstance = InitializeMeshObject(m_Resources.GetGameObject_MeshMapchip());
		m_MeshFleetsInstance = InitializeMeshObject(m_Resources.GetGameObject_MeshFleets());
		m_MeshTerritoryInstance = InitializeMeshObject(m_Resources.GetGameObject_MeshTerritory());
		m_MeshMovableRangeInstance = InitializeMeshObject(m_Resources.GetGameObject_MeshMovableRange());
		// Background layers are optional, which is why every later use of m_MeshBGInstance and
		// m_MeshMidBGInstance checks for null.
		if(m_Resources.IsBGExist() == true) {
			m_MeshBGInstance    =  m_Resources.GetGameObject_MeshBG().GetComponent<FieldmapMeshBG>();
			m_MeshBGInstance.m_Manager  =  this;
			m_MeshBGInstance.Type       =  FieldmapMeshBG.TYPE.BG;
			m_MeshBGInstance.PolyNumX   =  m_ScreenBGNumX;
			m_MeshBGInstance.PolyNumY   =  m_ScreenBGNumY;
			// The far background does not scroll. The mid background's scroll scale is set on each
			// grid refresh, once map dimensions are known.
			m_MeshBGInstance.ScrollScale  = 0.0f;
			m_MeshBGInstance.SetScaleDefault();
			m_MeshBGInstance.transform.parent = m_MapCamera.transform;
		}
		if(m_Resources.IsMidBGExist() == true) {
			m_MeshMidBGInstance         =  m_Resources.GetGameObject_MeshMidBG().GetComponent<FieldmapMeshBG>();
			m_MeshMidBGInstance.m_Manager =  this;
			m_MeshMidBGInstance.Type    =  FieldmapMeshBG.TYPE.MID_BG;
			m_MeshMidBGInstance.PolyNumX  = 1;
			m_MeshMidBGInstance.PolyNumY  = 1;
			m_MeshMidBGInstance.SetScaleDefault();
			m_MeshMidBGInstance.transform.parent = m_MapCamera.transform;
		}

		// Both cursors start hidden and are shown only by selection, jump or initial target
		// handling.
		m_ObjectLandSelectInstance = GameObject.Instantiate(m_ObjectLandSelectPrefab) as FieldmapObjectLandSelect;
		m_ObjectLandSelectInstance.InitParent(m_UIPanel.transform);
		m_ObjectLandSelectInstance.visible = false;
		m_ObjectFleetSelectInstance = GameObject.Instantiate(m_ObjectFleetSelectPrefab) as FieldmapObjectFleetSelect;
		m_ObjectFleetSelectInstance.InitParent(m_UIPanel.transform);
		m_ObjectFleetSelectInstance.visible = false;
		m_EffectDiscoveryRadarInstanceList = new List<GameObject>();
		m_EffectContainerPrizeInstanceList = new List<GameObject>();

		m_TerritoryCache = new Dictionary<int, string>();
		m_MiniMap = GetComponent<FieldmapMiniController>();
		m_MiniMap.Manager = this;
		m_MarkerListDic = new MarkerListDic();

		// Both subscriptions are removed in OnDestroy. Without that, the static events would keep
		// calling into a destroyed manager.
		PlayerContext.popupMessageDelegate += HandlePopupMessage;
		
		SimTimer.onFinished += OnSimTimerFinished;

		// Called last so the base class starts with screen sizes, meshes, cursors and caches
		// already in place.
		base.Awake();
	}

	/** Start */
	protected override void Start()
	{
		// If this returns true, Start and Update never send map requests.
		m_AlreadyRetired = BattleFinCheck.ReturnToColonyIfAlreadyRetired(WarInfo);

		// The stored last pivot is the default. A parsable "init_fieldid" temporary buffer value
		// overrides it.
		int pivotFieldID = m_CommData.GetLastPivotFieldID();
		string s = StaticManager.GetTemporaryBuffer("init_fieldid");
		int fieldid;
		if(int.TryParse(s, out fieldid)) {
			pivotFieldID = fieldid;
		}
		FieldDef.Grid	pivotGrid = new FieldDef.Grid();
		pivotGrid.FieldID = pivotFieldID;
		Vector3 pos = Vector3.zero;
		// Placing the pivot on the chosen cell's center goes through the property, so it is
		// clamped and flagged for the first Update.
		Grid2World(pivotGrid.col, pivotGrid.row, out pos.x, out pos.y);
		pivotPosition = pos;

		// A parsable "target_fieldid" value shows the land cursor on that cell.
		// m_InitialTargetCursor stops the first pivot update from hiding it again.
		s = StaticManager.GetTemporaryBuffer("target_fieldid");
		if(int.TryParse(s, out fieldid)) {
			FieldDef.Grid	targetGrid = new FieldDef.Grid();
			targetGrid.FieldID = fieldid;
			m_ObjectLandSelectInstance.SetGridCoordinate(targetGrid.col, targetGrid.row);
			m_ObjectLandSelectInstance.visible = true;
			m_InitialTargetCursor = true;
		}

		// Only an accepted request updates m_LastPivotGrid. A refused one is retried later by the
		// Update reload logic.
		if(m_AlreadyRetired == false) {
			if(m_CommData.RequestFieldMap(pivotGrid, tutorial2MapType(), this.callback_RequestFieldMap) == true) {
				m_LastPivotGrid = pivotGrid;
			}
		}

		// Disarms the timed reload until a map response schedules one through
		// SetReloadTimeIfUpdating.
		m_MapReloadTime     =  System.Int64.MaxValue;

		SimMainUI ui = SimMainUI.Instance;
		// Recovering the castle forces a reload through OnCastleRecovery. The subscription is
		// removed in OnDestroy.
		ui.CastleRecoveryDelegate += OnCastleRecovery;

		base.Start();
	}
	
	/** Update */
	protected override void Update()
	{
		// Only one skit is active at a time: a new one is taken from the queue only after the
		// previous end callback has cleared m_CurrentSkitInfo.
		if(m_CurrentSkitInfo == null && m_SkitInfoQueue != null && m_SkitInfoQueue.Count > 0) {
			m_CurrentSkitInfo = m_SkitInfoQueue.Dequeue();
		}
		// OnStart runs immediately. OnDelayedStart and playback wait DelayedSeconds. For example,
		// a base-point skit creates its arrow at once and jumps to the target 3 seconds later.
		if(m_SkitPlaying == false && m_CurrentSkitInfo != null) {
			m_SkitPlaying = true;
			OtherDialogSet(true);
			m_CurrentSkitInfo.Start();
			// Runs after the delay. It starts playback through m_UI, and its end callback calls
			// OnFinish, clears the current skit, releases the dialog lock and lets the next queued
			// skit start.
			System.Action doSkit = () => {
				m_CurrentSkitInfo.DelayedStart();
				System.Action end = () => {
					m_CurrentSkitInfo.Finish();
					m_CurrentSkitInfo = null;
					OtherDialogSet(false);
					m_SkitPlaying = false;
				};
				int loopId;
				if(m_CurrentSkitInfo.Quest != null) {
					// Quest skits also report the quest as seen, through RequestNewSkitLook, once
					// playback ends.
					loopId = m_UI.PlayQuestSkit(m_CurrentSkitInfo.Quest, m_CurrentSkitInfo.Skit, (int questID) => {
						end();
						m_CommData.RequestNewSkitLook(questID);
					});
				} else {
					loopId = m_UI.PlaySkit(m_CurrentSkitInfo.SkitID, m_CurrentSkitInfo.Skit, () => {
						end();
					});
				}
			};
			float wait = m_CurrentSkitInfo.DelayedSeconds;
			if(wait > 0.0f) {
				StartCoroutine(DelayedAction(wait, doSkit));
			} else {
				doSkit();
			}
		}

		// Waits until no skit is active, so a forced unit assignment never opens over a running
		// skit.
		if(m_ForceUnitAssignRequest == true && m_CurrentSkitInfo == null) {
			bool warpToBP = true;
			// In the battle-join tutorial, steps up to REPORT_WAIT_CLICKRESULTICON_FIELD skip the
			// assignment request, and the flag stays set for later frames.
			if (TutorialManager.IsBattleJoin)
			{
				if (UI.TutorialV2Step <= FieldmapUI.TUTORIALV2_STEP.REPORT_WAIT_CLICKRESULTICON_FIELD)
				{
					warpToBP = false;
				}
			}
			if (warpToBP)
			{
				FieldDef.OwnFieldDetail fieldInfo = null;
				List<FieldDef.OwnFieldDetail> ownFieldList = m_CommData.getOwnFieldList();
				if(ownFieldList != null) {
					// The home base is the first own field that is either an ALLIANCE cell or a
					// CASTLE in RECOVERY. If none is found, a null grid is passed.
					fieldInfo = ownFieldList.Find(t => (t.type == FieldDef.Mapchip.TYPE.ALLIANCE || (t.type == FieldDef.Mapchip.TYPE.CASTLE && t.state == FieldDef.Mapchip.STATE.RECOVERY)));
				}
				this.UnitAssignRequest((fieldInfo == null ? null : fieldInfo.grid), null);
				m_UpdateSelectGridEnable = false;
				// This block repeats every frame until the window opens. Removing before combining
				// keeps at most one copy of assignWindowOpenedDelegate subscribed, and that
				// delegate clears the request and removes itself.
				WindowOpenedDelegate = (System.Action)System.Delegate.Remove(WindowOpenedDelegate, new System.Action(assignWindowOpenedDelegate));
				WindowOpenedDelegate = (System.Action)System.Delegate.Combine(WindowOpenedDelegate, new System.Action(assignWindowOpenedDelegate));
			}
		}
		
		bool jumped = false;
		// The jump is done here rather than in JumpToGrid, so that it happens in a fixed place in
		// the frame, before pivot propagation.
		if (m_JumpRequest == true) {
			Vector3	pos = Vector3.zero;
			Grid2World(m_JumpGridPos.col, m_JumpGridPos.row, out pos.x, out pos.y);
			pivotPosition = pos;
			// Writes the clamped pivot's cell back into the stored jump grid, so the cursor lands
			// on the cell actually shown when the requested cell was outside the field.
			World2Grid(pivotPosition.x, pivotPosition.y, out m_JumpGridPos.col, out m_JumpGridPos.row);
			if(m_JumpCloseWindow == true) {
				// 7 is the default layer mask of CloseCurrentWindow, so all layers close.
				CloseCurrentWindow(7);
			}
			m_ObjectLandSelectInstance.SetGridCoordinate(m_JumpGridPos.col, m_JumpGridPos.row);
			m_ObjectLandSelectInstance.visible = true;
			jumped = true;
			m_JumpRequest = false;
			m_JumpCloseWindow = false;
		}
		// Every mesh receives the same pivot, keeping the chip, fleet, territory, move-range and
		// background layers aligned.
		if(m_PivotUpdated == true) {
			m_MeshMapchipInstance.pivotPosition = pivotPosition;
			m_MeshFleetsInstance.pivotPosition = pivotPosition;
			m_MeshTerritoryInstance.pivotPosition = pivotPosition;
			m_MeshMovableRangeInstance.pivotPosition = pivotPosition;
			if(m_MeshBGInstance != null) {
				m_MeshBGInstance.pivotPosition = pivotPosition;
			}
			if(m_MeshMidBGInstance != null) {
				m_MeshMidBGInstance.pivotPosition = pivotPosition;
			}
			UpdateTutorialArrowPosition();

			int     col,  row;
			int     col2, row2;
			World2Grid(pivotPosition.x, pivotPosition.y, out col, out row);
			World2Grid(m_LastPivotPos.x, m_LastPivotPos.y, out col2, out row2);
			// Only a change of cell is recorded, which avoids a write on every sub-cell scroll.
			if(col2 != col || row2 != row) {
				m_CommData.RecordLastPivotGrid(col, row);
			}

			m_LastPivotPos      =  pivotPosition;
			m_PivotUpdated      =  false;
			m_PivotStopTime     =  0.0f;
			UpdateAnchorPosition();
			
			// Scrolling dismisses an open land info dialog through its close callback.
			if(m_DispDialogLayer1 == DIALOG_LAYER1.LAND_INFO) {
				m_DispDialogLayer1  =  DIALOG_LAYER1.NONE;
				if(m_DialogLandInfoInstance != null) {
					FieldmapDialogLandInfo    landInfo = m_DialogLandInfoInstance.GetComponent<FieldmapDialogLandInfo>();
					if(landInfo.CloseButtonCallback != null) {
						landInfo.CloseButtonCallback();
					}
				}
			}
			// Plain scrolling hides the land cursor. A jump, or the initial target from Start,
			// keeps it visible for this one update.
			if(jumped == false && m_InitialTargetCursor == false) {
				m_ObjectLandSelectInstance.visible = false;
			}
			m_InitialTargetCursor = false;
			UpdateMiniMapPivot();
		} else {
			// Counts rest time. The distance check runs on every frame once the pivot has rested
			// for m_MapReloadInterval seconds.
			m_PivotStopTime     =  m_PivotStopTime + Time.deltaTime;
			if(m_PivotStopTime >= m_MapReloadInterval) {
				int     col,  row;
				World2Grid(pivotPosition.x, pivotPosition.y, out col, out row);
				// Uses the loaded half view area from FieldmapCommData, not this manager's own
				// screen-based value. m_ForceMapReload skips the distance test entirely.
				if(m_ForceMapReload == true || Mathf.Abs(col - m_LastPivotGrid.col) >= FieldmapCommData.halfViewAreaColNum - m_MapReloadMargin || Mathf.Abs(row - m_LastPivotGrid.row) >= FieldmapCommData.halfViewAreaRowNum - m_MapReloadMargin) {
					m_MapReloadRequest  =  true;
				}
			}
		}
		// Covers both scheduled reloads and ForceReloadRequest, which sets the time to 0. Example:
		// with the last reload at 100 and an interval of 1, a forced reload fires once CurrentTime
		// passes 101.
		if(TimeManager.CurrentTime > System.Math.Max(m_MapReloadTime, m_LastMapReloadTime + m_ReloadMinInterval)) {
			m_MapReloadRequest  =  true;
		}
		if(m_MapReloadRequest == true) {
			// If the request is refused, every flag stays set, so the next frame retries.
			if(m_AlreadyRetired == false) {
				FieldDef.Grid pivotGrid = PivotGrid;
				if(m_CommData.RequestFieldMap(pivotGrid, tutorial2MapType(), this.callback_RequestFieldMap) == true) {
					m_LastPivotGrid = pivotGrid;
					m_MapReloadTime  =  System.Int64.MaxValue;
					m_MapReloadRequest = false;
					m_ForceMapReload = false;
				}
			} else {
				m_MapReloadRequest = false;
				m_ForceMapReload = false;
			}
		}

		// Applied every frame so the UI camera always matches dispScale, even when the scale did
		// not change.
		UpdateDispScale();
		if(m_DispScaleUpdated == true) {
			UpdateMiniMapScale();
			UpdateTutorialArrowPosition();
			m_DispScaleUpdated = false;
		}
		
		if(selectGridMode == GRID_MODE.FLEET_TARGET) {
			m_MoveRangePatternTime += Time.deltaTime;
			// Caps the catch-up loop at one full animation cycle plus one step per frame, so a
			// long hitch cannot spin here. Example: a 1.0 s frame advances 3 frames and leaves 0.1
			// s.
			int consumed = FieldmapResources.SpritePatternMax_FleetMoveRange() + 1; // 安全弁
			while(m_MoveRangePatternTime >= m_MoveRangePatternChangeTime) {
				m_MoveRangePatternTime -= m_MoveRangePatternChangeTime;
				if(++m_MoveRangePatternCount >= FieldmapResources.SpritePatternMax_FleetMoveRange()) {
					m_MoveRangePatternCount = 0;
				}
				m_GridRefreshRequest  =  true;
				
				if(--consumed <= 0) {
					m_MoveRangePatternTime = 0;
					break;
				}
			}
		} else {
			m_MoveRangePatternTime = 0.0f;
			m_MoveRangePatternCount = 0;
		}

		// One refresh request reaches every grid-driven mesh. The territory cache is dropped at
		// the same time so sprite lookups are rebuilt from current data.
		if(m_GridRefreshRequest == true) {
			m_TerritoryCache.Clear();
			m_MeshMapchipInstance.refreshRequest = true;
			m_MeshTerritoryInstance.refreshRequest = true;
			m_MeshMovableRangeInstance.refreshRequest = true;
			if(m_MeshBGInstance != null) {
				m_MeshBGInstance.refreshRequest = true;
			}
			if(m_MeshMidBGInstance != null) {
				m_MeshMidBGInstance.refreshRequest = true;
				SSvFieldMapInfo    mapInfo = m_CommData.getMapInfo();
				if(mapInfo != null) {
					// Screen height divided by 64 times the combined map extents, scaled by the
					// minimum zoom. Example: 1080 / (64 × 40) × 0.75 ≈ 0.316 for lx_max and ly_max
					// of 20.
					m_MeshMidBGInstance.ScrollScale = (Screen.height / (64f * (mapInfo.lx_max + mapInfo.ly_max))) * m_MinZoomRate;
				}
			}
			m_GridRefreshRequest = false;
		}
		// Set by a successful map response. Fleets are redrawn and cached territory names are
		// discarded.
		if(m_MapStateUpdated == true) {
			m_MeshFleetsInstance.refreshRequest = true;
			m_TerritoryCache.Clear();
			m_MapStateUpdated = false;
		}
		// Clearing the current fleet first means a selection that opens no dialog leaves no stale
		// fleet behind for fleet targeting.
		if(m_SelectGridUpdatedLandInfo == true) {
			currentFleetStartPos.invalidate();
			currentFleetInfo = null;
			FieldDef.Mapchip mapchip = m_CommData.getMapchip(selectGridPos);
			bool     isSelectable  =  true;
			// During the tutorial only the step's target cell can be selected. Other clicks fall
			// through, and the flag is still cleared below.
			if(TutorialManager.IsTutorial) {
				isSelectable = tutorialIsLandSelectable(selectGridPos);
			}
			// Cells outside the field, OUT_OF_RANGE cells and tutorial-blocked cells are ignored.
			if(mapchip != null && mapchip.infield == true && mapchip.type != FieldDef.Mapchip.TYPE.OUT_OF_RANGE && isSelectable == true) {
				List<FieldDef.DiscoveryInfo>   discoveryList = m_CommData.getDiscoveryInfoListByFieldGrid(selectGridPos);
				bool     gridWithContainer = IsGridWithContainer(discoveryList);
				bool     gridWithNPC = IsGridWithNPC(discoveryList);
				List<FieldDef.BattleReport>     reports   = m_CommData.getBattleReportsByFieldGrid(selectGridPos);
				bool    gridWithReport = (reports != null && reports.Count > 0);
				// The priority is: a container is collected first, then NPC, report or fleet
				// choices, and only a plain cell opens land info.
				if(gridWithContainer == true) {
					CollectContainer(selectGridPos.Clone());
				} else if(gridWithNPC == true || gridWithReport == true) {
					FieldDef.Grid clickedGrid = selectGridPos.Clone();
					List<FieldDef.Fleet> fleetList = m_CommData.getFleetListByFieldGrid(clickedGrid);
					// A fleet on the cell always opens the fleet-or-NPC chooser of type FLEET,
					// whatever base type the cell has.
					if(fleetList != null && fleetList.Count > 0) {
						CreateDialog_SelectFleetOrNPC(clickedGrid, getDialogSelectFleetOrNPCSelectType(true, gridWithNPC, gridWithReport), FieldmapDialogSelectFleetOrNPC.LAND_TYPE.FLEET, updateCurrentGridInfo);
					} else {
						bool    dialogCreated = false;
						FieldDef.Mapchip clickMapchip = m_CommData.getMapchip(clickedGrid);
						if(clickMapchip != null) {
							// ALLIANCE cells and recovering castles open the chooser as BASE, the
							// three outpost types as TOWER, and important outposts as TOWER_IMP.
							if(clickMapchip.type == FieldDef.Mapchip.TYPE.ALLIANCE || (clickMapchip.type == FieldDef.Mapchip.TYPE.CASTLE && clickMapchip.state == FieldDef.Mapchip.STATE.RECOVERY)) {
								CreateDialog_SelectFleetOrNPC(clickedGrid, getDialogSelectFleetOrNPCSelectType(true, gridWithNPC, gridWithReport), FieldmapDialogSelectFleetOrNPC.LAND_TYPE.BASE, updateCurrentGridInfo);
								dialogCreated  =  true;
							} else if(clickMapchip.type == FieldDef.Mapchip.TYPE.OUTPOST || clickMapchip.type == FieldDef.Mapchip.TYPE.OUTPOST_WITH_HP || clickMapchip.type == FieldDef.Mapchip.TYPE.OUTPOST_WITH_HP_END) {
								CreateDialog_SelectFleetOrNPC(clickedGrid, getDialogSelectFleetOrNPCSelectType(true, gridWithNPC, gridWithReport), FieldmapDialogSelectFleetOrNPC.LAND_TYPE.TOWER, updateCurrentGridInfo);
								dialogCreated  =  true;
							}else if (clickMapchip.type == FieldDef.Mapchip.TYPE.OUTPOST_IMPORTANT){
								CreateDialog_SelectFleetOrNPC(clickedGrid, getDialogSelectFleetOrNPCSelectType(true, gridWithNPC, gridWithReport), FieldmapDialogSelectFleetOrNPC.LAND_TYPE.TOWER_IMP, updateCurrentGridInfo);
								dialogCreated  =  true;
							}
						}
						// With no fleet and no base-type chooser: NPC with report opens the
						// chooser without a land type, NPC alone requests NPC details, and report
						// alone goes straight to the first report.
						if(dialogCreated == false) {
							if(gridWithNPC == true) {
								if(gridWithReport == true) {
									CreateDialog_SelectFleetOrNPC(clickedGrid, getDialogSelectFleetOrNPCSelectType(false, gridWithNPC, gridWithReport), FieldmapDialogSelectFleetOrNPC.LAND_TYPE.NONE, null);
								} else {
									// The list dialog is created only if the request is accepted.
									// Its contents are filled in by SetupDialog_DiscoveryNPCList
									// when the response succeeds.
									if(m_CommData.RequestNPCDetail(clickedGrid,
																   (bool success) => {
																	   if(success == true) {
																		   SetupDialog_DiscoveryNPCList();
																	   }
																   }) == true) {
										CreateDialog_DiscoveryNPCList(clickedGrid);
										m_UI.V2OnLandSelected();
									}
								}
							} else {
								ToReportDetail(reports[0]);
							}
						}
					}
				} else {
					bool        available = true;
					// While a skit plays, no land info dialog opens. A cell that belongs to a
					// larger field is redirected to its parent field before the dialog is built.
					if(canCreateDialog_LandInfo() == true) {
						int fieldID = m_CommData.getParentFieldID(selectGridPos);
						if(fieldID != 0 && fieldID != selectGridPos.FieldID) {
							selectGridPos = new FieldDef.Grid();
							selectGridPos.FieldID = fieldID;
							mapchip = m_CommData.getMapchip(selectGridPos);
						}
					} else {
						available  =  false;
					}
					if(available == true) {
						// Updates the current fleet start and fleet from the final selection, so a
						// later fleet-target mode starts from this cell.
						updateCurrentGridInfo();
						Vector2 dialogCenterPos;
						dialogCenterPos = new Vector2();
						Grid2Screen(selectGridPos.col, selectGridPos.row, out dialogCenterPos.x, out dialogCenterPos.y);
						CreateDialog_LandInfo(selectGridPos.Clone(), mapchip.Clone(), dialogCenterPos, null, null);
						DeleteTutorialArrow();
						m_UI.V2OnLandSelected();
						m_ObjectLandSelectInstance.SetGridCoordinate(selectGridPos.col, selectGridPos.row);
						m_ObjectLandSelectInstance.visible = true;
						m_ObjectFleetSelectInstance.visible = false;
					}
				}
			}
			m_SelectGridUpdatedLandInfo      =  false;
		}
		if(m_SelectGridUpdatedFleetTarget == true) {
			FieldDef.Mapchip mapchip = m_CommData.getMapchip(selectGridPos);
			if(mapchip != null && mapchip.infield == true && mapchip.type != FieldDef.Mapchip.TYPE.OUT_OF_RANGE) {
				// The cell is cloned before the wait so that later selection changes cannot alter
				// the target passed to the delegate.
				FieldDef.Grid fleetTargetGridPos = selectGridPos.Clone();
				m_UpdateSelectGridEnable = false;
				StopCoroutine("ExecAfterWait");
				// Selection is frozen until the callback runs after m_ShowFleetTargetWait seconds.
				// The callback re-enables selection and then hands the target to
				// FleetTargetSelectDelegate.
				StartCoroutine(ExecAfterWait(() => {
					m_UpdateSelectGridEnable = true;
					if(FleetTargetSelectDelegate != null) {
						FleetTargetSelectDelegate(fleetTargetGridPos);
					}
				}, m_ShowFleetTargetWait));
			}
			m_SelectGridUpdatedFleetTarget  =  false;
		}

		// A toggle: the request closes the NPC management window if it is open and opens it
		// otherwise.
		if(m_ManageNPCRequest == true) {
			if(m_DialogManageNPCInstance != null) {
				CloseCurrentWindow(7);
			} else {
				CreateDialog_ManageNPC();
				m_ObjectLandSelectInstance.visible = false;
				m_ObjectFleetSelectInstance.visible = false;
			}
			m_ManageNPCRequest  =  false;
		}

		base.Update();

		// Runs after base.Update. Once the layer-1 dialog is gone, both selections are
		// invalidated, so clicking the same cell again counts as a change.
		if(m_DispDialogLayer1 == DIALOG_LAYER1.NONE) {
			for(int i = 0; i < m_SelectGridPos.Length; ++i) {
				m_SelectGridPos[i].invalidate();
			}
		}

		// The main scene is hidden while any dialog layer is open, and shown again only when both
		// layers are empty and the chat is hidden.
		if(SimMain.Instance.IsHide == false && (m_DispDialogLayer0 != DIALOG_LAYER0.NONE || m_DispDialogLayer1 != DIALOG_LAYER1.NONE)) {
			SimMain.Instance.HideAll();
		} else if(SimMain.Instance.IsHide == true && m_DispDialogLayer0 == DIALOG_LAYER0.NONE && m_DispDialogLayer1 == DIALOG_LAYER1.NONE && SimMainMenu.Instance.IsHideChat) {
			SimMain.Instance.ShowAll();
		}

		// The lock stays set until the last message of the current batch is closed, so batches
		// never overlap.
		if(!m_PopupMessageLock && m_PopupMessageQueue.Count > 0) {
			System.Action disp = m_PopupMessageQueue.Dequeue();
			disp();
		}
	}
	
	/** OnDestroy */
	protected override void OnDestroy()
	{
		base.OnDestroy();

		SafeDestroyInstance(ref m_ConfirmDialogInstance);
		Destroy(m_MeshMapchipInstance.gameObject);
		Destroy(m_MeshFleetsInstance.gameObject);
		Destroy(m_MeshTerritoryInstance.gameObject);
		Destroy(m_MeshMovableRangeInstance.gameObject);
		if(m_MeshBGInstance != null) {
			Destroy(m_MeshBGInstance.gameObject);
		}
		if(m_MeshMidBGInstance != null) {
			Destroy(m_MeshMidBGInstance.gameObject);
		}

		foreach(GameObject instance in m_EffectDiscoveryRadarInstanceList) {
			Destroy(instance);
		}
		m_EffectDiscoveryRadarInstanceList.Clear();
		foreach(GameObject instance in m_EffectContainerPrizeInstanceList) {
			Destroy(instance);
		}
		m_EffectContainerPrizeInstanceList.Clear();

		SafeDestroyInstance(ref m_EffectDiscoveryCautionInstance);

		DeleteTutorialArrow();

		if(SimMainUI.Instance != null) {
			SimMainUI ui = SimMainUI.Instance;
			ui.CastleRecoveryDelegate -= OnCastleRecovery;
		}

		StopAllCoroutines();

		PlayerContext.popupMessageDelegate -= HandlePopupMessage;

		SimTimer.onFinished -= OnSimTimerFinished;
	}

	/// <summary>
	/// Applies the inverse chip offsets and adds 1 to the column, undoing the -1 that Grid2World
	/// applies. Flooring maps every point inside a cell to that cell.
	/// </summary>
	public override void World2Grid(float wx, float wy, out int gc, out int gr)
	{
		float col = FieldDef.invChipOffsetCol.x * wx + FieldDef.invChipOffsetCol.y * wy + 1;
		float row = FieldDef.invChipOffsetRow.x * wx + FieldDef.invChipOffsetRow.y * wy;
		gc = Mathf.FloorToInt(col);
		gr = Mathf.FloorToInt(row);
	}
	
	/// <summary>
	/// Returns the cell center: the +0.5 on both axes places the point mid-cell, so World2Grid on
	/// the result floors back to the same cell.
	/// </summary>
	public override void Grid2World(int gc, int gr, out float wx, out float wy)
	{
		wx = FieldDef.chipOffsetCol.x * ((gc - 1) + 0.5f) + FieldDef.chipOffsetRow.x * (gr + 0.5f);
		wy = FieldDef.chipOffsetCol.y * ((gc - 1) + 0.5f) + FieldDef.chipOffsetRow.y * (gr + 0.5f);
	}
	
	public override void Screen2World(float sx, float sy, out float wx, out float wy)
	{
		// Offsets from the screen center are divided by the zoom and added to the pivot.
		// Screen.width / 2 is integer division. Example: width 1000, zoom 2, sx 700 gives pivot.x
		// + 100.
		wx = (sx - Screen.width / 2) / dispScale + pivotPosition.x;
		wy = (sy - Screen.height / 2) / dispScale + pivotPosition.y;
	}
	
	public override void World2Screen(float wx, float wy, out float sx, out float sy)
	{
		// The exact inverse of Screen2World: a world point equal to the pivot lands at the screen
		// center.
		sx = (wx - pivotPosition.x) * dispScale + Screen.width / 2;
		sy = (wy - pivotPosition.y) * dispScale + Screen.height / 2;
	}
	
	/// <summary>
	/// Composes Screen2World and World2Grid, so the result depends on the current pivot and zoom.
	/// </summary>
	public override void Screen2Grid(float sx, float sy, out int gc, out int gr)
	{
		float wx, wy;
		Screen2World(sx, sy, out wx, out wy);
		World2Grid(wx, wy, out gc, out gr);
	}
	
	public override void Grid2Screen(int gc, int gr, out float sx, out float sy)
	{
		float wx, wy;
		Grid2World(gc, gr, out wx, out wy);
		World2Screen(wx, wy, out sx, out sy);
	}

	public override void SetReloadTimeIfUpdating(long time)
	{
		// Only lowers the scheduled time, so the earliest pending event wins. Zero or negative
		// times are ignored. Example: scheduled 500, offered 300 becomes 300, and a later offer of
		// 400 changes nothing.
		if(time > 0 && m_MapReloadTime > time) {
			m_MapReloadTime = time;
		}
	}

	public void ForceReloadRequest()
	{
		// 0 is always below the last reload time, so the Update check reduces to the
		// minimum-interval rule.
		m_MapReloadTime = 0;
	}

	public override bool CommFieldMap(System.Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler=null)
	{
		// Does no network work here. It reports success to dlgt after waiting one frame's delta
		// time, and always returns true.
		StartCoroutine(ExecAfterWait(() => {
			if(dlgt!=null)
				dlgt(true);
		}, Time.deltaTime));
		return true;
	}
	
	//--------------------------------------------------------------

	public string getTerritoryPartsTypeString(int areaCol, int areaRow)
	{
		string retStr = string.Empty;
		int    key    = FieldUtil.ColRow2FieldID(areaCol, areaRow);
		// A cached entry returns immediately. New entries are added only after the full lookup,
		// and the cache is cleared by Update on refreshes.
		if(m_TerritoryCache.ContainsKey(key) == true) {
			retStr = m_TerritoryCache[key];
		} else {
			// In quick battles the sprite depends on whether the player owns the cell and on the
			// relative team side. A cell with no map chip or no known owner counts as side 0.
			if(WarInfo.battle_type == BattleFin.BATTLE_TYPE.BATTLE_QUICK) {
				bool    isMyMapchip     = false;
				int     quickSideMe     = m_CommData.getBattleQuickSide();
				int     quickSideTarget = 0;
				FieldDef.Mapchip	mapchip = m_CommData.getMapchip(new FieldDef.Grid(areaCol, areaRow));
				if(mapchip != null) {
					if(mapchip.ownerID == PlayerContext.userID) {
						isMyMapchip  =  true;
					}
					FieldDef.User    user   = m_CommData.getUserByUserID(mapchip.ownerID);
					if(user != null) {
						quickSideTarget   = user.battleQuickSide;
					}
				}
				FieldDef.TEAM_SIDE      side    = FieldUtil.CalcTeamSide(quickSideMe, quickSideTarget);
				retStr = FieldmapResources.SpriteName_TerritoryBattleQuick(isMyMapchip, side);
			} else {
				//都市の所属
				FieldDef.Mapchip    mapchip = m_CommData.getMapchip(new FieldDef.Grid(areaCol, areaRow));
				int nationID = mapchip.nationID;
				FieldDef.TERRITORY_KIND kind = m_CommData.getMapchipOccupyState_Core(mapchip);
				retStr = FieldmapResources.SpriteName_Territory(nationID, kind);
			}
			m_TerritoryCache.Add(key, retStr);
		}
		return retStr;
	}

	public void updateCurrentGridInfo()
	{
		currentFleetStartPos.invalidate();
		currentFleetInfo = null;
		// Only SHIP and MY_BASE land types can start a fleet move. For those cells the cell
		// becomes the start, and the first fleet on it, if any, is copied.
		FieldmapDialogLandInfo.DIALOG_TYPE    landInfoType = getDialogLandInfoType(selectGridPos);
		if(landInfoType == FieldmapDialogLandInfo.DIALOG_TYPE.SHIP || landInfoType == FieldmapDialogLandInfo.DIALOG_TYPE.MY_BASE) {
			currentFleetStartPos = selectGridPos.Clone();
			List<FieldDef.Fleet> fleetList = m_CommData.getFleetListByFieldGrid(selectGridPos);
			if(fleetList != null && fleetList.Count > 0) {
				currentFleetInfo = fleetList[0].Clone();
			}
		}
	}

	public string getCurrentFleetMovableType(int areaCol, int areaRow)
	{
		// Called for each drawn cell. It returns an animated move-range sprite name only in
		// fleet-target mode with a valid start, and an empty string otherwise.
		if(selectGridMode == GRID_MODE.FLEET_TARGET && currentFleetStartPos.isValid() == true) {
			SSvBattleShipBaseData shipBaseData = null;
			// The castle uses currentShipBaseData, from the base class. Other starts look up ship
			// data by fleet type, and a type of 0 leaves no data so nothing is drawn.
			if(currentFleetStartPos.FieldID == WarInfo.castle_field_id) {
				shipBaseData = currentShipBaseData;
			} else if(currentFleetInfo != null && currentFleetInfo.type != 0) {
				shipBaseData = DataContext.GetBattleShipBaseData(currentFleetInfo.type);
			}
			FieldDef.Grid    targetGrid = new FieldDef.Grid();
			targetGrid.col = areaCol;
			targetGrid.row = areaRow;
			// A fresh grid is built for each cell, so the parent-field rewrite inside
			// IsFleetMovableToPoint does not touch caller state here.
			if(IsFleetMovableToPoint(shipBaseData, currentFleetStartPos, targetGrid) == true) {
				return FieldmapResources.SpriteName_FleetMoveRange(m_MoveRangePatternCount);
			}
		}
		return string.Empty;
	}

	public bool IsFleetMovableToPoint(SSvBattleShipBaseData shipBaseData, FieldDef.Grid startGrid, FieldDef.Grid targetGrid)
	{
		// Without ship data a move is never allowed.
		if(shipBaseData != null) {
			// Writes the parent field ID into the caller's targetGrid, so cells of a larger field
			// are tested, and later used by callers, as that field.
			int fieldID = m_CommData.getParentFieldID(targetGrid);
			if(fieldID != 0) {
				targetGrid.FieldID = fieldID;
			}

			FieldDef.Mapchip mapchip = m_CommData.getMapchip(targetGrid);
			bool available = true;
			// Outposts of every kind, ALLIANCE cells, recovering cells and cells outside the field
			// or without a chip cannot be targets.
			if(mapchip != null && mapchip.infield == true) {
				switch(mapchip.type) {
				case FieldDef.Mapchip.TYPE.OUTPOST:
				case FieldDef.Mapchip.TYPE.OUTPOST_WITH_HP:
				case FieldDef.Mapchip.TYPE.OUTPOST_WITH_HP_END:
				case FieldDef.Mapchip.TYPE.OUTPOST_IMPORTANT:
					available = false;
					break;
				case FieldDef.Mapchip.TYPE.ALLIANCE:
					available = false;
					break;
				default:
					if(mapchip.state == FieldDef.Mapchip.STATE.RECOVERY) {
						available = false;
					}
					break;
				}
			} else {
				available = false;
			}
			bool	discoveryAvailable = true;
			// A discovered NPC on the cell blocks the move. Other discovery types do not.
			FieldDef.DiscoveryInfo discoveryInfo = m_CommData.getFirstDiscoveryNPCInfoByFieldGrid(targetGrid);
			if(discoveryInfo != null && discoveryInfo.type == FieldDef.DiscoveryInfo.TYPE.NPC) {
				discoveryAvailable = false;
			}
			bool	hitFleetAvaiable = true;
			List<FieldDef.Fleet> hitFleetList = m_CommData.getFleetListByFieldGrid(targetGrid);
			if(hitFleetList != null && hitFleetList.Count > 0) {
				hitFleetAvaiable = false;
			}
			// The range test itself comes from FieldUtil.IsFleetMovable. All four conditions must
			// hold together.
			bool    movable = FieldUtil.IsFleetMovable(startGrid, targetGrid, shipBaseData);
			if(available == true && discoveryAvailable == true && hitFleetAvaiable == true && movable == true) {
				return true;
			}
		}
		return false;
	}

	public override void JumpToGrid(FieldDef.Grid grid, bool closeWindow)
	{
		// Only records the request. Update performs the jump on its next run, so several calls in
		// one frame keep the last grid.
		m_JumpGridPos = grid;
		m_JumpRequest = true;
		m_JumpCloseWindow = closeWindow;
	}

	public IFieldmapMarker GetFirstMarkerInGrid(FieldDef.Grid grid)
	{
		// Returns the marker with the smallest ArriveTime on the cell, or null when none are
		// registered there.
		return m_MarkerListDic.FirstInGrid(grid);
	}

	public void CreateTutorialArrow()
	{
		// The arrow exists only at the SORTIE_WAIT_FIELD step and only when a valid target cell is
		// known.
		if(m_UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_FIELD) {
			FieldDef.Grid		gridPos = m_CommData.getTutorialTargetPos();
			if(gridPos.isValid() == true) {
				m_TutorialArrowGrid = gridPos;
				m_TutorialArrow = TutorialManager.CreateFinger("ui", TutorialManager.FingerDir.Down, Vector2.zero);
				// Marks the pivot as updated so the next Update positions the new arrow even if
				// the map did not move.
				m_PivotUpdated = true;
			}
		}
	}

	public void DeleteTutorialArrow()
	{
		if(m_TutorialArrow != null) {
			TutorialManager.RemoveFinger();
			m_TutorialArrow = null;
		}
	}
	
	public bool TutorialV2GetBattleReport(int phase)
	{
		// The success callback does nothing. The error handler opens the network dialog, and
		// pressing reconnect calls this method again after
		// m_ReconnectTimeTutorialReportBattleDetail seconds.
		if(m_CommData.RequestTutorialV2ReportBattleDetail(phase,
														  (bool success) => {
														  }, 
														  (ServerWebResponse resp) => {
															  NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBERRHANDLER_FIELDMGR, resp.exception,
								() => {
									//再接続ダイアログで再接続押下
									StartCoroutine(ExecAfterWait(() => { TutorialV2GetBattleReport(phase); }, m_ReconnectTimeTutorialReportBattleDetail));
								}, null);
								return true;
							}) == true) {
			return true;
		} else {
			return false;
		}
	}

	public ReportBattleDetailResponse TutorialV2GetBattleReportResponse()
	{
		return m_CommData.getTutorialV2BattleDetailResponse();
	}
	
	public void TutorialV2AdvanceSortieTimer()
	{
		if(TutorialManager.IsBattleSortie == true) {
			// Sets every sortie timer to 5, then schedules a reload at the resulting move
			// completion time so the map catches up when the units arrive.
			m_CommData.SetAllSortieTimer(5);
			SetReloadTimeIfUpdating(m_CommData.getUnitMoveCompleteTime());
		}
	}

	public bool TutorialV2IsAllSortieEnd()
	{
		if(TutorialManager.IsBattleSortie == true) {
			List<FieldDef.UnitMovement> umList = m_CommData.getOwnUnitMovementsSortie();
			// Any remaining SORTIE movement means not finished. Outside the sortie tutorial the
			// answer is always true.
			foreach(FieldDef.UnitMovement um in umList) {
				if(um.marchType == FieldDef.UnitMovement.MARCH_TYPE.SORTIE) {
					return false;
				}
			}
		}
		return true;
	}
	
	public void TutorialV2ForceReloadMap()
	{
		this.ForceReloadRequest();
	}
	//--------------------------------------------------------------

	private IEnumerator ExecAfterWait(System.Action func, float wait)
	{
		// With a wait of 0 the action still runs on a later frame, never inside the current call.
		yield return new WaitForSeconds(wait);
		func();
	}

	protected override void ClearCurrentCursor()
	{
		base.ClearCurrentCursor();
		m_ObjectLandSelectInstance.visible  =  false;
		m_ObjectFleetSelectInstance.visible  =  false;
	}

	protected override void CloseCurrentWindow(int layer = 7)
	{
		base.CloseCurrentWindow(layer);
		//カーソルは一時何もなしにしておく
		if((layer & 6) != 0) {
			m_ObjectLandSelectInstance.visible  =  false;
			m_ObjectFleetSelectInstance.visible  =  false;
		}
		// Every close schedules a grid refresh, so highlights drawn for the closed window are
		// redrawn.
		m_GridRefreshRequest = true;
	}

	protected override void SelectGridModeUpdated()
	{
		m_GridRefreshRequest = true;
		// Entering fleet-target mode installs the target handler and centers the map on the
		// fleet's start cell.
		if(selectGridMode == GRID_MODE.FLEET_TARGET) {
			FleetTargetSelectDelegate = OnFleetTargetSelected;
			Vector3 pos = Vector3.zero;
			Grid2World(currentFleetStartPos.col, currentFleetStartPos.row, out pos.x, out pos.y);
			pivotPosition = pos;
		} else {
			// Leaving fleet-target mode re-enables selection, drops the target handler and hides
			// the land cursor.
			m_UpdateSelectGridEnable = true;
			StopCoroutine("ExecAfterWait");
			FleetTargetSelectDelegate = null;
			m_ObjectLandSelectInstance.visible  =  false;
		}
	}

	private void OnFleetTargetSelected(FieldDef.Grid targetGrid)
	{
		if(currentFleetStartPos.isValid() == true) {
			SSvBattleShipBaseData shipBaseData = null;
			// Same ship data rule as getCurrentFleetMovableType, so a cell drawn as movable is
			// also accepted here.
			if(currentFleetStartPos.FieldID == WarInfo.castle_field_id) {
				shipBaseData = currentShipBaseData;
			} else if(currentFleetInfo != null && currentFleetInfo.type != 0) {
				shipBaseData = DataContext.GetBattleShipBaseData(currentFleetInfo.type);
			}
			// An invalid target does nothing: no dialog opens and the cursor does not move.
			if(shipBaseData != null && IsFleetMovableToPoint(shipBaseData, currentFleetStartPos, targetGrid) == true) {
				FieldDef.Mapchip mapchip = m_CommData.getMapchip(targetGrid);
				Vector2 dialogCenterPos;
				dialogCenterPos = new Vector2();
				Grid2Screen(targetGrid.col, targetGrid.row, out dialogCenterPos.x, out dialogCenterPos.y);
				// Closes only layer 1 before the land info for the target is built, keeping the
				// cursors visible.
				CloseCurrentWindow(1);
				CreateDialog_LandInfo(targetGrid, mapchip, dialogCenterPos, () => {
					// 土地情報→陣形選択/ユニット配置/進軍確認
					FieldDef.TERRITORY_KIND kind = m_CommData.getMapchipOccupyState(targetGrid);
					// An unoccupied target leads to a move or deploy confirmation. An occupied one
					// requests the sortie unit list first.
					if (kind == FieldDef.TERRITORY_KIND.NONE) {
						FieldDef.OwnFieldDetail ownFieldInfo = m_CommData.getOwnFieldByFieldGrid(currentFleetStartPos);
						string ownFieldName = (ownFieldInfo != null ? ownFieldInfo.name : string.Empty);
						
						// A start other than the castle moves the existing fleet. Starting from
						// the castle deploys a new one using the ship data.
						if (currentFleetStartPos.FieldID != WarInfo.castle_field_id)
						{
							//NORMAL(陣形フェイズから配置)
							CreateDialog_ConfirmMoveFleet(currentFleetInfo, targetGrid,
								(bool result)=>{
									PopSelectGridMode();
									CloseCurrentWindow(7);
								},
								()=>{CloseCurrentWindow(4);}
							);
							m_DispDialogLayer0  =  DIALOG_LAYER0.NONE;
						}else{
							//ARMY(拠点の陣形選択から配置)
							CreateDialog_ConfirmDeployFleet(shipBaseData, targetGrid,
								(bool result)=>{
									PopSelectGridMode();
									CloseCurrentWindow(7);
								},
								()=>{CloseCurrentWindow(4);}
							);
							m_DispDialogLayer0  =  DIALOG_LAYER0.NONE;
						}
					} else {
						// The list dialog is created only if the request is accepted.
						// SetupDialog_UnitList fills it in when the response succeeds.
						if (m_CommData.RequestSortieUnitList(targetGrid, (bool success) => 
						{
							if(success == true) {
								SetupDialog_UnitList(currentFleetStartPos);
							}
						}) == true) 
						{
							CreateDialog_SortieUnitList(targetGrid, null, true, shipBaseData, currentFleetStartPos,
								(bool result) =>{
									PopSelectGridMode();
									CloseCurrentWindow(7);
								},
								()=>{ 
									// Going back from the unit list clears layer 1 and shows the
									// land selection buttons again, with the last back action.
									m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
									//マスダブルクリック版追いかけてボタンのみ
									CreateDialog_LandSelectButtons(m_LastBackDelegate);
								}
							);
							m_DispDialogLayer0  =  DIALOG_LAYER0.NONE;
						}
					}
				},
				() => {
					// Going back from land info closes layer 2 and returns to the land selection
					// buttons.
					CloseCurrentWindow(2);
					//マスダブルクリック版追いかけてボタンのみ
					CreateDialog_LandSelectButtons(m_LastBackDelegate);
				});
				m_ObjectLandSelectInstance.SetGridCoordinate(targetGrid.col, targetGrid.row);
				m_ObjectLandSelectInstance.visible = true;
			} else {
			}
		}
	}

	private FieldmapMeshChipBase InitializeMeshObject(GameObject go)
	{
		FieldmapMeshChipBase obj  =  go.GetComponent<FieldmapMeshChipBase>();
		obj.m_Manager               =  this;
		// Both half sizes take the average of the half view sizes plus 1. Example: 16 and 16 give
		// 17.
		obj.halfPolyNumX            =  obj.halfPolyNumY = (m_HalfViewAreaColNum + m_HalfViewAreaRowNum) / 2 + 1;
		obj.SetScaleDefault();
		obj.transform.parent        =  m_MapCamera.transform;
		return obj;
	}

	//==============================================================
	// 地上のインスタンス生成
	//==============================================================
	protected override GameObject InstantiateEffectUnitMovement(List<FieldDef.UnitMovement> movementList, List<GameObject> listObj)
	{
		GameObject go = null;
		// Every Instantiate hook returns null without a UI panel, and its caller receives no
		// object.
		if(m_UIPanel != null) {
			go = m_Resources.GetGameObject_UnitMovement();
			FieldmapEffectUnitMovement movement = go.GetComponent<FieldmapEffectUnitMovement>();
			movement.SetScaleDefault();
			movement.m_Manager   = this;
			movement.transform.parent = m_UIPanel.transform;
			movement.transform.localPosition = Vector3.zero;
			movement.transform.localScale = Vector3.one;
			movement.unitMovements = movementList;
			// The target marker type comes from the first movement's userKind, so movementList
			// must not be empty.
			GameObject targetGo = m_Resources.GetGameObject_UnitTarget(movementList[0].userKind);
			targetGo.transform.parent = m_UIPanel.transform;
			movement.m_TargetInstance = targetGo.GetComponent<FieldmapEffectUnitTarget>();
			m_MarkerListDic.Add(movement);
			// When the effect ends it removes itself from the caller's list and from the arrival
			// marker index, so neither keeps stale entries.
			movement.m_EffectEndCallback = (GameObject target) => {
				listObj.Remove(target);
				m_MarkerListDic.Remove(target.GetComponent<FieldmapEffectUnitMovement>());
			};
			listObj.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectDiscovery(FieldDef.DiscoveryInfo discoveryInfo, int index, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			switch(discoveryInfo.type) {
			case FieldDef.DiscoveryInfo.TYPE.UNKNOWN:
				// Unknown discoveries show a hint prefab chosen by hintType, NPCs share a single
				// prefab, and any other type gets no object.
				go = GameObject.Instantiate(m_EffectDiscoveryHintPrefab[discoveryInfo.hintType]) as GameObject;
				break;
			case FieldDef.DiscoveryInfo.TYPE.NPC:
				go = GameObject.Instantiate(m_EffectDiscoveryNPCPrefab) as GameObject;
				break;
			case FieldDef.DiscoveryInfo.TYPE.CONTAINER:
				if(discoveryInfo.containerType >= 0 && discoveryInfo.containerType < m_EffectDiscoveryContainerPrefab.Length) {
					go = GameObject.Instantiate(m_EffectDiscoveryContainerPrefab[discoveryInfo.containerType]) as GameObject;
				}
				break;
			default:
				break;
			}
			if(go != null) {
				go.transform.parent = m_UIPanel.transform;
				Vector3    pos = go.transform.localPosition;
				Grid2World(discoveryInfo.grid.col, discoveryInfo.grid.row, out pos.x, out pos.y);
				go.transform.localPosition  =  pos;
				go.transform.localScale     =  Vector3.one;
				FieldmapObjectDiscoveryUnit discoveryUnit = go.GetComponent<FieldmapObjectDiscoveryUnit>();
				discoveryUnit.discoveryInfo = discoveryInfo;
				discoveryUnit.GroupIndex = index;
				// The unit removes itself from the caller's list when destroyed.
				discoveryUnit.OnDestroyCallback = (GameObject destroyGO) => {
					listObj.Remove(destroyGO);
				};
				listObj.Add(go);
			}
		}
		return go;
	}

	protected override GameObject InstantiateEffectDiscoveryRadar(FieldDef.Fleet fleet, System.Action endDelegate)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_EffectDiscoveryRadarPrefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3    pos = go.transform.localPosition;
			Grid2World(fleet.grid.col, fleet.grid.row, out pos.x, out pos.y);
			go.transform.localPosition  =  pos;
			float     scale     = 1.0f;
			SSvBattleShipBaseData battleShipBaseData = DataContext.GetBattleShipBaseData(fleet.type);
			if(battleShipBaseData != null) {
				int extra = PlayerContext.battleshipBonus != null ? PlayerContext.battleshipBonus.search_range : 0;
				// Scale is the ship's search range plus any player bonus, divided by
				// m_RadarBaseRange. Example: range 7 with bonus 3 gives 10 / 5 = 2.0.
				scale     = (battleShipBaseData.search_range + extra) / (1.0f * m_RadarBaseRange);
			}
			go.transform.localScale = Vector3.one * scale;
			FieldmapEffectDiscoveryRadar effect = go.GetComponent<FieldmapEffectDiscoveryRadar>();
			// The end callback runs before the instance is dropped from the radar list. OnDestroy
			// destroys any radar effects still listed.
			effect.OnDestroyDelegate = (GameObject destroyGO) => {
				if(endDelegate != null) {
					endDelegate();
				}
				m_EffectDiscoveryRadarInstanceList.Remove(destroyGO);
			};
			m_EffectDiscoveryRadarInstanceList.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectDiscoveryInfoNPC(SSvFieldMapNPCPilotInfo pilotInfo, int type, System.Action callback)
	{
		// Clamps the index to a valid prefab instead of failing on an unexpected type.
		type = Mathf.Clamp(type, 0, m_EffectDiscoveryInfoNPCPrefab.Length - 1);
		GameObject go = UIManager.Instantiate(m_EffectDiscoveryInfoNPCPrefab[type], "overlay") as GameObject;
		FieldmapEffectInfoFoundNPC effect = go.GetComponent<FieldmapEffectInfoFoundNPC>();
		effect.pilotInfo = pilotInfo;
		effect.onClickDelegate = callback;

		return go;
	}

	protected override GameObject InstantiateEffectContainerPrize(FieldDef.Grid grid, FieldDef.ContainerPrize prize)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_EffectDiscoveryContainerPrizePrefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3    pos = go.transform.localPosition;
			Grid2World(grid.col, grid.row, out pos.x, out pos.y);
			go.transform.localPosition  =  pos;
			go.transform.localScale     =  Vector3.one;
			FieldmapEffectContainerPrize effect = go.GetComponent<FieldmapEffectContainerPrize>();
			effect.Prize = prize;
			// Prize effects leave the list themselves when destroyed. Those still listed are
			// destroyed in OnDestroy.
			effect.OnDestroyDelegate = (GameObject destroyGO) => m_EffectContainerPrizeInstanceList.Remove(destroyGO);
			m_EffectContainerPrizeInstanceList.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectTransitionMarker(FieldDef.Fleet fleet, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_EffectTransitionMarkerPrefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3    pos = go.transform.localPosition;
			Grid2World(fleet.tgtGrid.col, fleet.tgtGrid.row, out pos.x, out pos.y);
			go.transform.localPosition	=  pos;
			go.transform.localScale     =  Vector3.one;
			FieldmapEffectTransitionMarker transitionMarker = go.GetComponent<FieldmapEffectTransitionMarker>();
			transitionMarker.FleetInfo = fleet;
			transitionMarker.Manager = this;
			transitionMarker.UserInfo = m_CommData.getUserByUserID(fleet.ownerID);
			transitionMarker.SetScaleDefault();
			// Only the player's own transitions are indexed for GetFirstMarkerInGrid.
			if(fleet.userKind == FieldDef.TERRITORY_KIND.MINE) {
				m_MarkerListDic.Add(transitionMarker);
			}
			transitionMarker.OnDestroyDelegate = (GameObject destroyGO) => {
				listObj.Remove(destroyGO);
				m_MarkerListDic.Remove(destroyGO.GetComponent<FieldmapEffectTransitionMarker>());
			};
			listObj.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectReinforcementMarker(FieldDef.UnitReinforcement reinforce, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_EffectReinforcementMarkerPrefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3    pos = go.transform.localPosition;
			Grid2World(reinforce.gridTo.col, reinforce.gridTo.row, out pos.x, out pos.y);
			go.transform.localPosition = pos;
			go.transform.localScale = Vector3.one;
			FieldmapEffectReinforcementMarker marker = go.GetComponent<FieldmapEffectReinforcementMarker>();
			marker.Reinforcement = reinforce;
			marker.OnDestroyDelegate = (GameObject destroyGO) => {
				listObj.Remove(destroyGO);
			};
			listObj.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectDestroyedPoint(FieldDef.Grid grid, System.Collections.Generic.List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			// The destroyed-point prefab is chosen by the resource set's destroy effect type.
			go = GameObject.Instantiate(m_EffectDestroyedPointPrefab[(int)m_Resources.GetDestroyEffectType()]) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3	pos = go.transform.localPosition;
			Grid2World(grid.col, grid.row, out pos.x, out pos.y);
			go.transform.localPosition  =  pos;
			go.transform.localScale     =  Vector3.one;
			FieldmapEffectDestroyedPoint instance = go.GetComponent<FieldmapEffectDestroyedPoint>();
			instance.OnDestroyDelegate = (GameObject destroyGO) => {
				listObj.Remove(destroyGO);
			};
			listObj.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateUserInfoPlate(FieldDef.User user, FieldDef.Grid grid, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_ObjectUserInfoPlate) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			NGUITools.SetLayer(go, go.transform.parent.gameObject.layer);
			Vector3    pos = go.transform.localPosition;
			Grid2World(grid.col, grid.row, out pos.x, out pos.y);
			go.transform.localPosition  =  pos;
			go.transform.localScale     =  Vector3.one;
			FieldmapObjectUserInfo instance   = go.GetComponent<FieldmapObjectUserInfo>();
			instance.Manager            =  this;
			instance.UserName           =  user.userName;
			instance.AllianceName       =  user.allianceName;
			instance.UserID             =  user.userID;
			instance.AllianceID         =  user.allianceID;
			instance.NationID           =  user.nationID;
			instance.BattleQuickSide    =  user.battleQuickSide;
			instance.Rookie             =  user.beginner;
			// Precedence: the player's own plate is MINE, then the same nonzero alliance, then the
			// same nonzero nation or ENEMY for any other nation. A user with nation 0 stays NONE.
			FieldDef.TERRITORY_KIND   attribute   = FieldDef.TERRITORY_KIND.NONE;
			if(user.userID == PlayerContext.userID) {
				attribute  =  FieldDef.TERRITORY_KIND.MINE;
			} else if(user.allianceID != 0 && user.allianceID == PlayerContext.resource.alliance_id) {
				attribute  =  FieldDef.TERRITORY_KIND.MY_ALLIANCE;
			} else if(user.nationID != 0) {
				if(user.nationID == PlayerContext.nationID) {
					attribute  =  FieldDef.TERRITORY_KIND.MY_NATION;
				} else {
					attribute  =  FieldDef.TERRITORY_KIND.ENEMY;
				}
			}
			instance.Attribute          =  attribute;
			listObj.Add(go);
		}
		return go;
	}
	
	protected override GameObject InstantiateTowerInfoMarker(FieldDef.Grid grid, FieldDef.Mapchip landInfo, FieldDef.BaseList towerImpInfo, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			GameObject prefab = m_ObjectTowerMarkerPrefab;
			go = GameObject.Instantiate(prefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			NGUITools.SetLayer(go, go.transform.parent.gameObject.layer);
			Vector3	pos = go.transform.localPosition;
			Grid2World(grid.col, grid.row, out pos.x, out pos.y);
			go.transform.localPosition  =  pos;
			go.transform.localScale     =  Vector3.one;
			FieldmapObjectTowerMarker instance   = go.GetComponent<FieldmapObjectTowerMarker>();
			instance.Manager            =  this;
			instance.landInfo           = landInfo;
			instance.towerInfo          =  towerImpInfo;
			listObj.Add(go);
		}
		return go;
	}

	protected override GameObject InstantiateEffectReportMarker(FieldDef.Grid grid, List<FieldDef.BattleReport> reports, List<GameObject> listObj)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			go = GameObject.Instantiate(m_EffectReportMarkerPrefab) as GameObject;
			go.transform.parent = m_UIPanel.transform;
			Vector3    pos = go.transform.localPosition;
			Grid2World(grid.col, grid.row, out pos.x, out pos.y);
			go.transform.localPosition = pos;
			go.transform.localScale = Vector3.one;
			FieldmapEffectReportMarker marker = go.GetComponent<FieldmapEffectReportMarker>();
			marker.Reports = reports;
			marker.OnDestroyDelegate = (GameObject destroyGO) => {
				listObj.Remove(destroyGO);
			};
			listObj.Add(go);
		}
		return go;
	}

	//==============================================================
	// ローカル関数
	//==============================================================

	private bool IsGridWithContainer(List<FieldDef.DiscoveryInfo> discoveryList)
	{
		// True as soon as any entry is a container. A null list gives false.
		bool result = false;
		if(discoveryList != null) {
			foreach(FieldDef.DiscoveryInfo info in discoveryList) {
				if(info.type == FieldDef.DiscoveryInfo.TYPE.CONTAINER) {
					result = true;
					break;
				}
			}
		}
		return result;
	}
	
	private bool IsGridWithNPC(List<FieldDef.DiscoveryInfo> discoveryList)
	{
		bool result = false;
		if(discoveryList != null) {
			foreach(FieldDef.DiscoveryInfo info in discoveryList) {
				if(info.type == FieldDef.DiscoveryInfo.TYPE.NPC) {
					result = true;
					break;
				}
			}
		}
		return result;
	}

	void UpdateTutorialArrowPosition()
	{
		if(m_TutorialArrow != null) {
			Vector3		pos = new Vector3(0.0f, 0.0f, 0.0f);
			Grid2World(m_TutorialArrowGrid.col, m_TutorialArrowGrid.row, out pos.x, out pos.y);
			pos.x    = pos.x - pivotPosition.x;
			pos.y    = pos.y - pivotPosition.y;
			// Lifts the arrow 30 world units above the cell center, then converts the offset from
			// the pivot into UI root units using the zoom and the ratio of root height to screen
			// height, plus a fixed 40 unit rise.
			pos.y   += 30;
			pos *= dispScale * (UIManager.DefaultUIRoot2D.activeHeight / (float)Screen.height);
			pos.y += 16 * 2.5f;
			m_TutorialArrow.transform.localPosition	=  pos;
		}
	}

	void CollectContainer(FieldDef.Grid selectGrid)
	{
		bool created = false;
		// Only the first container on the cell is handled, because of the break after the first
		// match.
		if(m_EffectDiscoveryInstanceDic.ContainsKey(selectGrid.FieldID)) {
			foreach(GameObject go in m_EffectDiscoveryInstanceDic[selectGrid.FieldID]) {
				FieldmapObjectDiscoveryUnit    discoveryUnit = go.GetComponent<FieldmapObjectDiscoveryUnit>();
				// SPX containers are collected at once and show their prize when the request
				// succeeds. SGL and EPC ask for confirmation first.
				if(discoveryUnit.discoveryInfo.type == FieldDef.DiscoveryInfo.TYPE.CONTAINER) {
					switch(discoveryUnit.discoveryInfo.containerType) {
					case FieldDef.DiscoveryInfo.CONTAINER_TYPE.SPX:
						m_CommData.RequestGetContainer(discoveryUnit.discoveryInfo.uniqueID,
													   (bool success) => {
							if(success == true) {
								InstantiateEffectContainerPrize(discoveryUnit.discoveryInfo.grid, m_CommData.getLastContainerPrize());
								discoveryUnit.RequestDestroy();
							}
						}
						);
						created  =  true;
						break;
					case FieldDef.DiscoveryInfo.CONTAINER_TYPE.SGL:
					case FieldDef.DiscoveryInfo.CONTAINER_TYPE.EPC:
						CreateDialog_ConfirmGetContainer(discoveryUnit);
						break;
					}
					break;
				}
			}
		}
		// Only a direct collection clears layer 1 and hides the cursors. The confirmation path
		// leaves them to its dialog.
		if(created == true) {
			m_DispDialogLayer1 = DIALOG_LAYER1.NONE;
			m_ObjectLandSelectInstance.visible  =  false;
			m_ObjectFleetSelectInstance.visible  =  false;
		}
	}

	protected override bool canCreateDialog_LandInfo()
	{
		// Land info is blocked exactly while a skit plays.
		return m_SkitPlaying == false;
	}

	//==============================================================
	// データアクセス系
	//==============================================================

	// マップ情報取得終了
	private void callback_RequestFieldMap(bool success)
	{
		// Once a scene change is pending, a late response is ignored completely, including the
		// reload time.
		if(SceneManager.NextScene != null) {
			return;	//シーン遷移予約していたら何もしない
		}
		if(success == true) {
			m_LastMapReloadTime = TimeManager.CurrentTime;

			// Re-assigning the pivot to itself re-clamps it against the bounds just received. If
			// that moves it, the next rested frame reloads around the corrected spot.
			Vector3 lastPivot = new Vector3(pivotPosition.x, pivotPosition.y);
			pivotPosition = pivotPosition;
			if(!Mathf.Approximately(lastPivot.x, pivotPosition.x) || !Mathf.Approximately(lastPivot.y, pivotPosition.y)) {
				m_ForceMapReload = true;
			}

			// All marker sets are rebuilt from the new data before the windows are refreshed and
			// the next reload times are taken from it.
			CreateEffectDestroyedPoints();
			CreateEffectUnitMovements();
			CreateEffectDiscoveryObjects();
			CreateEffectTransitionMarkers();
			CreateEffectReinforcementMarkers();
			CreateEffectBattleReportMarkers();
			CreateUserInfoPlates();
			CreateTowerMarkers();
			CreateTutorialArrow();

			// 軍団配置ウィンドウ更新
			UpdateSortieWindow();

			// ショートカットウィンドウ更新
			UpdateShortcutWindow();

			// 軍団再編成ウィンドウ更新
			UpdateUnitAssignWindow();

			// 軍団編成ウィンドウ更新
			UpdateUnitDetailWindow();

			// マップ更新時間を考慮
			SetReloadTimeIfUpdating(m_CommData.getUnitMoveCompleteTime());

			// 拠点移動時間を考慮
			SetReloadTimeIfUpdating(m_CommData.getTransitionCompleteTime());

			// Both flags are consumed in the same or the next Update, which refreshes fleets,
			// territory and the other grid meshes.
			m_MapStateUpdated = true;
			m_GridRefreshRequest = true;

			// ミニマップ更新
			UpdateMiniMap();
			UpdateMiniMapScale();
			
			// 戦闘結果スキット
			SSvBattleSkit battleSkit = m_CommData.getBattleSkit();
			// Each valid skit entry is queued. Types that are not listed below are skipped.
			if(battleSkit != null && battleSkit.info != null) {
				foreach(SSvBattleSkitInfo info in battleSkit.info) {
					if(info != null) {
						switch(info.battle_skit_type) {
						case SSvBattleSkitInfo.BattleSkitType.RESULT_BASE_POINT:	// 知略ポイント攻略
							List<FieldDef.OwnFieldDetail>   ownFieldList = m_CommData.getOwnFieldList();
							if(ownFieldList != null) {
								// Requires a home base and a non-empty important-outpost list. The
								// target is the outpost matching first_field_id, or the first one
								// in the list if none matches.
								FieldDef.OwnFieldDetail   ownHome  = ownFieldList.Find(t => (t.type == FieldDef.Mapchip.TYPE.ALLIANCE || (t.type == FieldDef.Mapchip.TYPE.CASTLE && t.state == FieldDef.Mapchip.STATE.RECOVERY)));
								if(ownHome != null) {
									FieldDef.BaseList[]   towerImpList  = m_CommData.getTowerImpList();
									if(towerImpList != null && towerImpList.Length > 0) {
										FieldDef.BaseList     targetBase  = System.Array.Find(towerImpList, t => t.grid.FieldID == battleSkit.first_field_id);
										if(targetBase == null) {
											targetBase      = towerImpList[0];
										}
										FieldDef.Grid     gridFrom    = ownHome.grid;
										FieldDef.Grid     gridTo      = targetBase.grid;
										GameObject        arrow       = null;
										// The arrow appears when the skit starts, the map jumps to
										// the target 3 seconds later, and when it ends the arrow
										// is destroyed and the map jumps back home.
										PlayBattleSkitRequest(info, battleSkit.skit, 
															  () => { // スキット開始時に、ポイント間矢印を作る
															      arrow         =  CreateEffectBasePointArrow(gridFrom.FieldID, gridTo.FieldID);
															  },
															  () => { // 攻略対象をポイントした状態に
															      JumpToGrid(gridTo, false);
															  },
															  3.0f,
															  () => { // スキット終了時に、ポイント間矢印を削除
															      DestroyEffectBasePointArrow(arrow);
																  JumpToGrid(gridFrom, false);
															  });
									}
								}
							}
							break;
						case SSvBattleSkitInfo.BattleSkitType.RESULT_ALLIANCE_BASE:	// 本拠移動成功
						case SSvBattleSkitInfo.BattleSkitType.RESULT_HP_NONE:		// HPゼロ
						case SSvBattleSkitInfo.BattleSkitType.RESULT_HP_DECREASE:	// HP減少
							// These result types only queue the skit, without extra map effects.
							PlayBattleSkitRequest(info, battleSkit.skit);
							break;
						default:
							break;
						}
					}
				}
			}

			//クエストスキット
			SSvQuest            battleQuest   = m_CommData.getBattleQuest();
			// Quest skits are queued after battle result skits, so they play afterwards.
			PlayQuestSkitRequest(battleQuest, PlayerContext.skit);
			// The quest button shows for any quest with a nonzero ID. The bingo button is hidden
			// in tutorials and quick battles.
			m_UI.QuestButton          = (battleQuest != null && battleQuest.quest_id != 0);
			m_UI.ReturnButton         = (WarInfo.battle_type == BattleFin.BATTLE_TYPE.JOIN);
			m_UI.BingoButton          = (WarInfo.battle_type != BattleFin.BATTLE_TYPE.TUTORIAL && WarInfo.battle_type != BattleFin.BATTLE_TYPE.BATTLE_QUICK && !TutorialManager.IsTutorial);
			m_UI.BattleQuickButton    = (WarInfo.battle_type == BattleFin.BATTLE_TYPE.BATTLE_QUICK);

			SingletonBase<SimMainUI>.Instance.SimTimer.Reload();
			
			if(TutorialManager.IsTutorial && m_UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_RELOAD_MAP) {
				m_UI.V2OnReloadMapComplete();
			}
			
			// The request is acted on by a later Update, once no skit is current.
			if(m_CommData.IsAssignUnitNecessary() == true) {
				this.forceUnitAssignRequest = true;
			}
		}
	}
	
	private IEnumerator DelayedAction(float time, System.Action delayedAction)
	{
		yield return new WaitForSeconds(time);
		if(delayedAction != null) {
			delayedAction();
		}
	}
	
	private GameObject CreateEffectBasePointArrow(int fieldIdFrom, int fieldIdTo)
	{
		GameObject go = null;
		if(m_UIPanel != null) {
			// Builds a single synthetic SORTIE movement from one field to another and reuses the
			// unit movement effect to draw it. It is not registered in any list or in the marker
			// index.
			List<FieldDef.UnitMovement>    fleetList = new List<FieldDef.UnitMovement>();
			FieldDef.UnitMovement    fleet     = new FieldDef.UnitMovement();
			fleet.batchID           =  0L;
			fleet.gridFrom.FieldID  =  fieldIdFrom;
			fleet.gridTo.FieldID    =  fieldIdTo;
			fleet.arriveTm          =  0L;
			fleet.fleetUniqueID     =  0;
			fleet.unitIndex         =  0;
			fleet.marchType         =  FieldDef.UnitMovement.MARCH_TYPE.SORTIE;
			fleet.userKind          =  FieldDef.TERRITORY_KIND.MINE;
			fleetList.Add(fleet);

			go = m_Resources.GetGameObject_UnitMovement();
			FieldmapEffectUnitMovement movement = go.GetComponent<FieldmapEffectUnitMovement>();
			movement.SetScaleDefault();
			movement.m_Manager   = this;
			movement.transform.parent = m_UIPanel.transform;
			movement.transform.localPosition = Vector3.zero;
			movement.transform.localScale = Vector3.one;
			movement.unitMovements = fleetList;
		}
		return go;
	}
	
	private void DestroyEffectBasePointArrow(GameObject go)
	{
		if(go != null) {
			// Detaching before Destroy removes the arrow from the panel's children at once, since
			// Destroy only takes effect later in the frame.
			go.transform.parent = null;
			Destroy(go);
		}
	}

	protected override void PlayBattleSkitRequest(SSvBattleSkitInfo info, SSvSkit skit)
	{
		// No hooks and no delay.
		PlayBattleSkitRequest(info, skit, null, null, 0, null);
	}

	private void PlayBattleSkitRequest(SSvBattleSkitInfo info, SSvSkit skit, System.Action onStart, System.Action onDelayedStart, float delayedSeconds, System.Action onFinish)
	{
		// Skit ID 0 means no skit, so nothing is queued.
		if(info != null && info.skit_id != 0) {
			if(m_SkitInfoQueue == null) {
				m_SkitInfoQueue = new Queue<SkitInfo>();
			}
			m_SkitInfoQueue.Enqueue(new SkitInfo(info.skit_id, skit, onStart, onDelayedStart, delayedSeconds, onFinish));
		}
	}

	private void PlayQuestSkitRequest(SSvQuest quest, SSvSkit skit)
	{
		PlayQuestSkitRequest(quest, skit, null, null, 0, null);
	}

	private void PlayQuestSkitRequest(SSvQuest quest, SSvSkit skit, System.Action onStart, System.Action onDelayedStart, float delayedSeconds, System.Action onFinish)
	{
		if(quest != null && quest.skit_flag != 0) {
			// An unfinished quest plays its start skit and a completed one its clear skit. An ID
			// of 0 queues nothing.
			int skitID = (quest.complete_flg == 0 ? quest.skit_start_id : quest.skit_clear_id);
			if(skitID != 0) {
				if(m_SkitInfoQueue == null) {
					m_SkitInfoQueue = new Queue<SkitInfo>();
				}
				m_SkitInfoQueue.Enqueue(new SkitInfo(quest, skit, onStart, onDelayedStart, delayedSeconds, onFinish));
			}
		}
	}

	/// <summary>
	/// One queued skit: either a quest skit or a battle skit by ID, plus optional hooks for start,
	/// delayed start and finish. Each hook is skipped when null.
	/// </summary>
	private class SkitInfo
	{
		public SkitInfo(SSvQuest quest, SSvSkit skit, System.Action onStart, System.Action onDelayedStart, float delayedSeconds, System.Action onFinish) {
			Quest = quest;
			SkitID = 0;
			Skit = skit;
			DelayedSeconds = delayedSeconds;
			OnStart = onStart;
			OnDelayedStart = onDelayedStart;
			OnFinish = onFinish;
		}
		public SkitInfo(int skitID, SSvSkit skit, System.Action onStart, System.Action onDelayedStart, float delayedSeconds, System.Action onFinish) {
			Quest = null;
			SkitID = skitID;
			Skit = skit;
			DelayedSeconds = delayedSeconds;
			OnStart = onStart;
			OnDelayedStart = onDelayedStart;
			OnFinish = onFinish;
		}
		
		public SSvQuest Quest { get; private set; }
		public int SkitID { get; private set; }
		public SSvSkit Skit { get; private set; }
		public float DelayedSeconds { get; private set; }
		private System.Action OnStart { get; set; }
		private System.Action OnDelayedStart { get; set; }
		private System.Action OnFinish { get; set; }
		
		public void Start() {
			if(OnStart != null) {
				OnStart();
			}
		}

		public void DelayedStart() {
			if(OnDelayedStart != null) {
				OnDelayedStart();
			}
		}

		public void Finish() {
			if(OnFinish != null) {
				OnFinish();
			}
		}
	}
	
	/// <summary>
	/// Arrival markers bucketed by field ID. Empty buckets are kept after their last marker is
	/// removed.
	/// </summary>
	private class MarkerListDic : Dictionary<int, List<IFieldmapMarker>>
	{
		public void Add(IFieldmapMarker marker)
		{
			// A marker is filed under its grid's field ID at the moment it is added. Remove looks
			// it up the same way, so the grid must not change in between.
			if(ContainsKey(marker.Grid.FieldID) == false) {
				Add(marker.Grid.FieldID, new List<IFieldmapMarker>());
			}
			this[marker.Grid.FieldID].Add(marker);
		}
		
		public void Remove(IFieldmapMarker marker)
		{
			if(ContainsKey(marker.Grid.FieldID) == true) {
				this[marker.Grid.FieldID].Remove(marker);
			}
		}
		
		public IFieldmapMarker FirstInGrid(FieldDef.Grid grid)
		{
			// An unknown field ID and an empty bucket both give null.
			if(ContainsKey(grid.FieldID) == false || this[grid.FieldID].Count == 0) {
				return null;
			}

			// Sorts the bucket in place by ascending ArriveTime, then returns the earliest. Ties
			// keep no guaranteed order.
			this[grid.FieldID].Sort((IFieldmapMarker x, IFieldmapMarker y) => {
				return (x.ArriveTime < y.ArriveTime ? -1 : (x.ArriveTime > y.ArriveTime ? 1 : 0));
			});
			
			return this[grid.FieldID][0];
		}
	}

	private Vector3 AdjustInsideField(Vector3 pos)
	{
		Vector3 retVal = new Vector3(pos.x, pos.y, pos.z);
		SSvFieldMapInfo    mapInfo = m_CommData.getMapInfo();
		if(mapInfo != null) {
			// The allowed continuous range on each axis runs from -max + 0.5 to max + 0.5.
			// Example: lx_max of 10 allows columns from -9.5 to 10.5.
			float    minCol  =  -mapInfo.lx_max + 0.5f;
			float    maxCol  =   mapInfo.lx_max + 0.5f;
			float    minRow  =  -mapInfo.ly_max + 0.5f;
			float    maxRow  =   mapInfo.ly_max + 0.5f;
			// Same transform as World2Grid but without flooring, so clamping works on continuous
			// coordinates.
			float    col     =  FieldDef.invChipOffsetCol.x * pos.x + FieldDef.invChipOffsetCol.y * pos.y + 1;
			float    row     =  FieldDef.invChipOffsetRow.x * pos.x + FieldDef.invChipOffsetRow.y * pos.y;
			col  =  Mathf.Clamp(col, minCol, maxCol);
			row  =  Mathf.Clamp(row, minRow, maxRow);
			// Converts back without the cell-center offset, so a point already inside the bounds
			// comes back unchanged.
			retVal.x  =  FieldDef.chipOffsetCol.x * (col - 1) + FieldDef.chipOffsetRow.x * row;
			retVal.y  =  FieldDef.chipOffsetCol.y * (col - 1) + FieldDef.chipOffsetRow.y * row;
		}
		return retVal;
	}

	void UpdateAnchorPosition()
	{
		// The panel moves opposite to the pivot, so world-positioned markers scroll with the map.
		Vector3 uiPos               = pivotPosition * -1.0f;
		m_UIPanel.cachedTransform.localPosition   = uiPos;
		if(m_DialogLandInfoInstance != null) {
			FieldmapDialogLandInfo    landInfo  =  m_DialogLandInfoInstance.GetComponent<FieldmapDialogLandInfo>();
			Vector2 dialogCenterPos;
			dialogCenterPos = new Vector2();
			FieldDef.Grid grid = landInfo.Grid;
			Grid2Screen(grid.col, grid.row, out dialogCenterPos.x, out dialogCenterPos.y);
			landInfo.landCenterPosition = dialogCenterPos;
		}
	}

	private void UpdateDispScale()
	{
		// Example: a screen height of 1080 with an active height of 720 gives 1.5. At zoom 1.5 the
		// size is 1.0, and a higher zoom shrinks the size and enlarges everything on screen.
		m_UICamera.orthographicSize = (Screen.height / (float)m_UIRoot.activeHeight) / dispScale;
	}

	private void UpdateMiniMap()
	{
		// 拠点とか
		SSvFieldMapInfo    mapInfo = m_CommData.getMapInfo();
		// createFieldInfo calls the supplied filler once per index and converts each cell to mini
		// map coordinates normalized by the map extents.
		System.Func<int, GetFieldInfo, FieldmapMiniView.FieldInfo[]>    createFieldInfo =  (size, getFieldInfo) => {
			FieldmapMiniView.FieldInfo[]    retVal  =  new FieldmapMiniView.FieldInfo[size];
			for(int i = 0; i < retVal.Length; ++i) {
				FieldDef.BaseList.TYPE    type;
				int     userId, allianceId, nationId, battleQuickSide, col, row;
				getFieldInfo(out type, out userId, out allianceId, out nationId, out battleQuickSide, out col, out row, i);
				float   wx, wy;
				Grid2World(col, row, out wx, out wy);
				// The column coordinate from the transform plus 0.5, divided by lx_max + 0.5. The
				// row uses -0.5 and ly_max in the same way, matching UpdateMiniMapPivot.
				float   x    =  (FieldDef.invChipOffsetCol.x * wx + FieldDef.invChipOffsetCol.y * wy + 0.5f) / (mapInfo.lx_max + 0.5f);
				float   y    =  (FieldDef.invChipOffsetRow.x * wx + FieldDef.invChipOffsetRow.y * wy - 0.5f) / (mapInfo.ly_max + 0.5f);
				retVal[i]    =  new FieldmapMiniView.FieldInfo(type, userId, allianceId, nationId, battleQuickSide, x, y);
			}
			return retVal;
		};
		if(mapInfo != null) {
			FieldDef.BaseList[]   baseList = m_CommData.getTowerImpList();
			if(baseList != null) {
				miniMap.UpdateBase(createFieldInfo(baseList.Length, (out FieldDef.BaseList.TYPE type, out int userID, out int allianceID, out int nationID, out int battleQuickSide, out int col, out int row, int index) => {
					FieldDef.BaseList    b     = baseList[index];
					type            = b.type;
					userID          = 0;
					allianceID      = 0;
					nationID        = b.currentNationID;
					battleQuickSide = 0;
					col             = b.grid.col;
					row             = b.grid.row;
				}));
			}
			FieldDef.GridList[] allianceList = m_CommData.getAlCastleList();
			if(allianceList != null) {
				miniMap.UpdateAlliance(createFieldInfo(allianceList.Length, (out FieldDef.BaseList.TYPE type, out int userID, out int allianceID, out int nationID, out int battleQuickSide, out int col, out int row, int index) => {
					FieldDef.GridList    a     =  allianceList[index];
					type            = FieldDef.BaseList.TYPE.NEUTRAL;
					userID          = 0;
					allianceID      = PlayerContext.resource.alliance_id;
					nationID        = PlayerContext.nationID;
					battleQuickSide = WarInfo.battle_quick_side;
					col             = a.grid.col;
					row             = a.grid.row;
				}));
			}
			List<FieldDef.OwnFieldDetail> ownFieldList = m_CommData.getOwnFieldList();
			if(ownFieldList != null) {
				// Fleets are own fields in FLEET state, excluding alliance cells.
				List<FieldDef.OwnFieldDetail> ownFleetList = ownFieldList.FindAll(t => (t.type != FieldDef.Mapchip.TYPE.ALLIANCE && t.state == FieldDef.Mapchip.STATE.FLEET));
				if(ownFleetList != null) {
					miniMap.UpdateFleet(createFieldInfo(ownFleetList.Count, (out FieldDef.BaseList.TYPE type, out int userID, out int allianceID, out int nationID, out int battleQuickSide, out int col, out int row, int index) => {
						FieldDef.OwnFieldDetail    f  =  ownFleetList[index];
						type            = FieldDef.BaseList.TYPE.NEUTRAL;
						userID          = PlayerContext.userID;
						allianceID      = PlayerContext.resource.alliance_id;
						nationID        = PlayerContext.nationID;
						battleQuickSide = WarInfo.battle_quick_side;
						col             = f.grid.col;
						row             = f.grid.row;
					}));
				}
				// Homes use the same test as the forced assignment and the skit code: ALLIANCE
				// cells or recovering castles.
				List<FieldDef.OwnFieldDetail> ownHomeList  = ownFieldList.FindAll(t => (t.type == FieldDef.Mapchip.TYPE.ALLIANCE || (t.type == FieldDef.Mapchip.TYPE.CASTLE && t.state == FieldDef.Mapchip.STATE.RECOVERY)));
				if(ownHomeList != null) {
					miniMap.UpdateHome(createFieldInfo(ownHomeList.Count, (out FieldDef.BaseList.TYPE type, out int userID, out int allianceID, out int nationID, out int battleQuickSide, out int col, out int row, int index) => {
						FieldDef.OwnFieldDetail    f  =  ownHomeList[index];
						type            = FieldDef.BaseList.TYPE.NEUTRAL;
						userID          = PlayerContext.userID;
						allianceID      = PlayerContext.resource.alliance_id;
						nationID        = PlayerContext.nationID;
						battleQuickSide = WarInfo.battle_quick_side;
						col             = f.grid.col;
						row             = f.grid.row;
					}));
				}
			}
		}
	}

	private void UpdateMiniMapPivot()
	{
		SSvFieldMapInfo mapInfo = m_CommData.getMapInfo();
		if(mapInfo != null) {
			// Same normalization as the mini map markers, so the pivot indicator lines up with
			// them.
			float    x   =  (FieldDef.invChipOffsetCol.x * pivotPosition.x + FieldDef.invChipOffsetCol.y * pivotPosition.y + 0.5f) / (mapInfo.lx_max + 0.5f);
			float    y   =  (FieldDef.invChipOffsetRow.x * pivotPosition.x + FieldDef.invChipOffsetRow.y * pivotPosition.y - 0.5f) / (mapInfo.ly_max + 0.5f);
			miniMap.UpdatePivot(x, y);
		}
	}

	private void UpdateMiniMapScale()
	{
		SSvFieldMapInfo mapInfo = m_CommData.getMapInfo();
		if(mapInfo != null) {
			int    maxViewAreaColNum  =  mapInfo.lx_max * 2 + 1;
			int    maxViewAreaRowNum  =  mapInfo.ly_max * 2 + 1;
			float  scaleCol      =  Screen.width / 96f;
			float  scaleRow      =  Screen.height / 64f;
			// Screen cells per axis summed, divided by the summed full map sizes, then divided by
			// the zoom. Example: 1920x1080 gives 36.875; over 82 cells this is about 0.45, and at
			// zoom 1.375 about 0.33.
			float  scale         =  (scaleCol + scaleRow) / (maxViewAreaColNum + maxViewAreaRowNum) / dispScale;
			miniMap.View.SetScale(scale, scale);
			UpdateMiniMapPivot();
		}
	}

	private void OnCastleRecovery()
	{
		// Each of these handlers schedules a reload through ForceReloadRequest rather than
		// requesting at once.
		ForceReloadRequest();
	}

	private void OnSimTimerFinished()
	{
		ForceReloadRequest();
	}

	private bool tutorialIsLandSelectable(FieldDef.Grid grid)
	{
		// Only the SORTIE_WAIT_FIELD step can allow a selection. Every other tutorial step blocks
		// all land selection.
		bool isOn = false;
		if(m_UI.TutorialV2Step == FieldmapUI.TUTORIALV2_STEP.SORTIE_WAIT_FIELD) {
			if(selectGridPos == m_CommData.getTutorialTargetPos()) {
				isOn = true;
			}
		} else {
			isOn = false;
		}
		return isOn;
	}

	private int tutorial2MapType()
	{
		// Returns the map type code sent with each map request. The codes 1, 4 and 5 depend on
		// whether the previous scene was "battle_scene", and 5 also requires step
		// SORTIE_COMP_BUY_REINFORCE or later.
		if(TutorialManager.IsBattleWatch) {
			if(SceneManager.PrevScene.name == "battle_scene") {
				return 1;
			} else {
				return 0;
			}
		} else if(TutorialManager.IsBattleJoin) {
			return 2;
		} else if(TutorialManager.IsBattleSortie) {
			if(SceneManager.PrevScene.name == "battle_scene") {
				if(UI.TutorialV2Step >= FieldmapUI.TUTORIALV2_STEP.SORTIE_COMP_BUY_REINFORCE) {
					return 5;
				} else {
					return 4;
				}
			} else {
				return 3;
			}
		}
		return 0;
	}

	void HandlePopupMessage()
	{
		System.Action<IEnumerator<string>> disp = null;
		// Shows one message per dialog, and each dialog's close callback shows the next. When the
		// enumerator is exhausted, the popup lock is released.
		disp = (IEnumerator<string> e) => {
			if(e.MoveNext()) {
				SimpleDialog.Open (e.Current, "overlay", null, () => {
					disp(e);
				});
			} else {
				m_PopupMessageLock = false;
			}
		};

		// The action reads PlayerContext.popupMessage when Update runs it, not when it is queued,
		// and it sets the lock before showing anything.
		m_PopupMessageQueue.Enqueue(() => {
			m_PopupMessageLock = true;
			disp(PlayerContext.popupMessage.GetEnumerator());
		});
	}
	
	void assignWindowOpenedDelegate()
	{
		this.forceUnitAssignRequest = false;
		this.m_UpdateSelectGridEnable = true;
		// Unsubscribes itself, so it runs only once for each forced assignment request.
		WindowOpenedDelegate = (System.Action)System.Delegate.Remove(WindowOpenedDelegate, new System.Action(assignWindowOpenedDelegate));
	}
}
