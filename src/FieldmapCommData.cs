/*
 * Keeps the client-side model of a battle field map: a 189 by 189 window of map chips centred on
 * the viewed grid, plus fleets, discoveries, unit movements, reinforcements, users, jump shortcuts
 * and battle reports. Each Request method sends a request through the inherited RequestComm, and
 * its completion callback rebuilds the affected caches from the response before calling the
 * caller's delegate. RequestFieldMap is the main load: it sets the map bounds, slides the window,
 * registers users, fills chips and fleets, then adds discoveries, owned fields, unit tasks and
 * fleet tasks in an order where each step reads what the earlier ones built. Getters return the
 * cached lists and dictionaries themselves. The lookup helpers fall back to two shared dummy chips
 * for grids outside the window or outside the field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// フィールドのデータ
/// </summary>
public class FieldmapCommData : UnitAssignCommData
{
	/// <summary>
	/// Owner of the shared resources. WarInfo and IsReportDisp read through m_Manager.m_Resources,
	/// so this must be assigned before either property, or any request that uses them, is touched.
	/// </summary>
	public FieldmapManagerBase				m_Manager;

	/// <summary>フィールド内表示範囲 横方向エリア数</summary>
	private const int c_DataAreaColNum = 189;
	/// <summary>フィールド内表示範囲 縦方向エリア数</summary>
	private const int c_DataAreaRowNum = 189;
	/// <summary>可視エリア拡張分 横方向エリア数</summary>
	private const int c_HalfDataAreaColNum = 94;
	/// <summary>可視エリア拡張分 縦方向エリア数</summary>
	private const int c_HalfDataAreaRowNum = 94;
	/// <summary>ジャンプグリッド最大登録数</summary>
	private const int c_MaximumShortcutNum = 10;
	/// <summary>マップデータ 横基準位置</summary>
	private int m_BaseGridCol = 0;
	/// <summary>マップデータ 縦基準位置</summary>
	private int m_BaseGridRow = 0;
	/// <summary>可視エリア内情報テーブル</summary>
	private FieldDef.Mapchip[] m_MapchipTable = null;

	/// <summary>フィールド範囲内にある判定ダミー</summary>
	private FieldDef.Mapchip m_DummyMapchipInfield = null;
	/// <summary>フィールド範囲外にある判定ダミー</summary>
	private FieldDef.Mapchip m_DummyMapchipOutfield = null;

	/// <summary>破壊済み拠点リスト</summary>
	private List<FieldDef.Grid> m_DestroyedPointList = null;

	/// <summary>現在占拠している拠点リスト</summary>
	private List<FieldDef.Grid> m_CurrentTowerList = null;

	/// <summary>
	/// Allocated once in Awake and reused afterwards; the tutorial field-map response only
	/// overwrites its FieldID with the enemy field.
	/// </summary>
	private FieldDef.Grid m_TutorialTargetPos = null;

	// ----- ----- ----- ----- ----- -----

	/// <summary>マップ情報</summary>
	private SSvFieldMapInfo m_MapInfo = null;

	/// <summary>交戦情報</summary>
	private BattleSituationViewResponse m_Situation = null;

	/// <summary>フィールドに関連する艦隊のテーブル</summary>
	private Dictionary<int, List<FieldDef.Fleet>> m_FleetDictByFieldID = null;

	/// <summary>各グリッドに存在するすべての艦隊リスト(1グリッドあたりの艦隊を管理する分の処理遅延を抑えるためのリスト)</summary>
	private List<FieldDef.Fleet> m_AreaFleetList = null;

	/// <summary>自分の艦隊リスト</summary>
	private List<FieldDef.Fleet> m_OwnFleetList = null;

	/// <summary>味方の艦隊リスト</summary>
	private List<FieldDef.Fleet> m_TeamFleetList = null;

	/// <summary>自分の所有するフィールド情報リスト</summary>
	private List<FieldDef.OwnFieldDetail> m_OwnFieldList = null;

	/// <summary>発見内容リスト(フィールドごと)</summary>
	private List<FieldDef.DiscoveryInfo> m_DiscoveryInfoList = null;

	/// <summary>発見内容リスト(グリッドごと)</summary>
	private Dictionary<int, List<FieldDef.DiscoveryInfo>> m_DiscoveryInfoDictByFieldID = null;

	/// <summary>新規NPCパイロット</summary>
	private List<SSvFieldMapNPCPilotInfo> m_NewNPCPilotList;

	/// <summary>最後に取得したコンテナの取得内容</summary>
	private FieldDef.ContainerPrize m_LastContainerPrize = null;

	/// <summary>発見済みエースNPCリスト</summary>
	private List<FieldDef.NPCDetail> m_NPCDetailList = null;

	/// <summary>まだ報告してない戦闘メッセージ(グリッドごと)</summary>
	private Dictionary<int, List<FieldDef.BattleReport>> m_BattleReportByFieldID = null;

	/// <summary>発見済みエースNPCリスト 現在のページ</summary>
	private int m_NPCDetailCurrPage;

	/// <summary>発見済みエースNPCリスト 最大のページ</summary>
	private int m_NPCDetailMaxPage;

	/// <summary>出撃中ユニットタスクテーブル(グリッドごと)</summary>
	private Dictionary<int, List<FieldDef.UnitMovement>> m_FieldUnitMovementsSortie = null;

	/// <summary>自分の出撃中ユニットタスクリスト</summary>
	private List<FieldDef.UnitMovement> m_OwnUnitMovementsSortie = null;

	/// <summary>自分の派遣中ユニットタスクリスト</summary>
	private List<FieldDef.UnitReinforcement> m_OwnUnitReinforcements = null;

	/// <summary>味方の出撃中ユニットタスクリスト</summary>
	private List<FieldDef.UnitMovement> m_TeamUnitMovementsSortie = null;

	/// <summary>敵の攻撃中ユニットタスクリスト</summary>
	private List<FieldDef.UnitMovement> m_EnemyAttackMovements = null;

	/// <summary>所持(資源採掘後帰還可能)隊ID/数テーブル</summary>
	private Dictionary<int, int> m_HoldCommanderDict = null;

	/// <summary>メッセージ機体ID</summary>
	private int m_MsgMobileSuitID = 0;

	/// <summary>メッセージパイロットID</summary>
	private int m_MsgPilotID = 0;

	/// <summary>メッセージパイロットコメント</summary>
	private string m_MsgPilotComment;

	/// <summary>メッセージ所属国ID</summary>
	private int m_MsgNationID = 0;

	/// <summary>戦域にいるユーザーテーブル</summary>
	private Dictionary<int, FieldDef.User> m_UserDict = null;

	/// <summary>ジャンプグリッドショートカット</summary>
	private FieldDef.Shortcut[] m_JumpGridShortcuts = null;

	/// <summary>タワーImp</summary>
	private FieldDef.BaseList[] m_TowerImpList = null;

	/// <summary>AL領フィールド</summary>
	private FieldDef.GridList[] m_AlCastleList = null;

	/// <summary>戦闘結果詳細情報</summary>
	private ReportBattleDetailResponse m_BattleDetailResponse = null;

	/// <summary>いずれかのユニット移動の時間の中で一番近い時間</summary>
	private long m_UnitMoveCompleteTime = 0L;

	/// <summary>いずれかの状態遷移の完了までの中で一番近い時間</summary>
	private long m_TransitionCompleteTime = 0L;

	/// <summary>
	/// Maps a child field ID to its parent field ID and is rebuilt from field_group on every
	/// SetMapchip; getParentFieldID yields 0 for any field not listed as a child.
	/// </summary>
	private Dictionary<int, int> m_ParentFieldIDDictByFieldID;

	// クエスト情報
	private int					m_BattleQuestId = 0;
	/// <summary>
	/// Fallback for getBattleQuest when PlayerContext.quest holds no entry whose quest_id equals
	/// m_BattleQuestId.
	/// </summary>
	private SSvQuest			m_BattleQuest = null;

	// スキット情報
	private SSvBattleSkit		m_BattleSkit = null;

	/// <summary>
	/// Unit field, mobile suit, pilot and supporter arrays cached by RequestAssignUnitList.
	/// RequestChangeUnitField reuses them because its own response carries only unit_list, so they
	/// stay null until an assign-list request has succeeded.
	/// </summary>
	private SSvUnitField[]							m_Unit_Field = null;
	private SSvMobileSuit[]							m_Monster_List = null;
	private SSvPilot[]								m_Pilot_List = null;
	private SSvSupporter[]							m_Supporter_List = null;

	/// <summary>
	/// Stored only by the non-tutorial field-map response. getBattleQuickSide returns 0 while this
	/// is null, and IsTeamFleet compares that side against each user's side.
	/// </summary>
	private SSvFieldMapBattleQuickInfo				m_BattleQuickInfo = null;

	// -------------------------------------------------

	/// <summary>可視エリア 横方向半分のエリア数</summary>
	public static int halfViewAreaColNum
	{
		// Half width of the visible area, fixed at 10, against the 94-chip half width of the data
		// window, so the window reaches well beyond what is shown on either side.
		get { return 10; }
	}

	/// <summary>可視エリア 縦方向半分のエリア数</summary>
	public static int halfViewAreaRowNum
	{
		// Vertical counterpart of halfViewAreaColNum, also fixed at 10 and independent of the
		// loaded map info.
		get { return 10; }
	}

	/// <summary>戦域情報</summary>
	public override SSvWarInfo WarInfo
	{
		// Read through the manager on every access rather than cached, so it reflects whatever war
		// info the shared resources hold at that moment; castle_field_id, battle_id and
		// battle_type are all read from here.
		get { return m_Manager.m_Resources.WarInfo; }
	}

	/// <summary>戦闘報告表示</summary>
	public bool IsReportDisp
	{
		// Sent as 1 or 0 in the non-tutorial field-map request.
		get { return m_Manager.m_Resources.IsReportDisp; }
	}

	// -------------------------------------------------

	protected override void Awake()
	{
		// Runs the base-class Awake first, then allocates every cache, so later requests and
		// getters can Clear and fill them without null checks.
		base.Awake();

		// Model View
		m_MapchipTable = new FieldDef.Mapchip[c_DataAreaColNum*c_DataAreaRowNum];
		// Allocates 189 × 189 = 35,721 chip objects once. The table is row-major with index col +
		// row × 189, so local chip (2, 1) sits at index 2 + 189 = 191. UpdateMapchipBaseGrid later
		// copies contents between these objects instead of reallocating them.
		for( int col=0; col<c_DataAreaColNum; col++ )
		{
			for( int row=0; row<c_DataAreaRowNum; row++ )
			{
				FieldDef.Mapchip mapchip = new FieldDef.Mapchip();
				m_MapchipTable[col + row * c_DataAreaColNum] = mapchip;
			}
		}
		m_DummyMapchipInfield = new FieldDef.Mapchip();
		m_DummyMapchipInfield.initializeAsDummy(true);
		m_DummyMapchipOutfield = new FieldDef.Mapchip();
		m_DummyMapchipOutfield.initializeAsDummy(false);

		m_DestroyedPointList = new List<FieldDef.Grid>();

		m_CurrentTowerList = new List<FieldDef.Grid>();

		m_TutorialTargetPos = new FieldDef.Grid();
		
		m_FleetDictByFieldID = new Dictionary<int, List<FieldDef.Fleet>>();

		m_AreaFleetList = new List<FieldDef.Fleet>();

		m_OwnFleetList = new List<FieldDef.Fleet>();

		m_TeamFleetList = new List<FieldDef.Fleet>();

		m_OwnFieldList = new List<FieldDef.OwnFieldDetail>();

		m_DiscoveryInfoList = new List<FieldDef.DiscoveryInfo>();

		m_DiscoveryInfoDictByFieldID = new Dictionary<int, List<FieldDef.DiscoveryInfo>>();

		m_NewNPCPilotList = new List<SSvFieldMapNPCPilotInfo>();

		m_NPCDetailList = new List<FieldDef.NPCDetail>();

		m_BattleReportByFieldID = new Dictionary<int, List<FieldDef.BattleReport>>();

		m_FieldUnitMovementsSortie = new Dictionary<int, List<FieldDef.UnitMovement>>();

		m_OwnUnitMovementsSortie = new List<FieldDef.UnitMovement>();

		m_TeamUnitMovementsSortie = new List<FieldDef.UnitMovement>();

		m_EnemyAttackMovements = new List<FieldDef.UnitMovement>();

		m_OwnUnitReinforcements = new List<FieldDef.UnitReinforcement>();

		m_HoldCommanderDict = new Dictionary<int, int>();

		m_UserDict = new Dictionary<int, FieldDef.User>();

		// Ten slots, each invalidated and tagged with its own position as index. SetShortcuts
		// later fills them by the server's slot_id, so slot position and index stay equal.
		m_JumpGridShortcuts = new FieldDef.Shortcut[c_MaximumShortcutNum];
		for( int num = 0; num < m_JumpGridShortcuts.Length; num++ )
		{
			m_JumpGridShortcuts[num] = new FieldDef.Shortcut();
			m_JumpGridShortcuts[num].invalidate();
			m_JumpGridShortcuts[num].index = num;
		}

		m_ParentFieldIDDictByFieldID = new Dictionary<int, int>();
	}

	/// <summary>
	/// Runs after Awake and marks every chip as in-field before any map info exists; SetMapInfo
	/// corrects the infield flags on the first field-map load.
	/// </summary>
	private void Start()
	{
		for( int col = 0; col < c_DataAreaColNum; col++ )
		{
			for( int row = 0; row < c_DataAreaRowNum; row++ )
			{
				FieldDef.Mapchip mapchip = m_MapchipTable[col + row * c_DataAreaColNum];
				mapchip.initialize(true);
			}
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// フィールドマップリクエスト
	/// </summary>
	/// <param name="grid">フィールド情報</param>
	/// <param name="type">表示処理分類</param>
	/// <param name="delg">リクエスト完了通知デリゲート</param>
	/// <param name="errmsgHandler">エラー処理ハンドラ</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestFieldMap(FieldDef.Grid grid, int type, System.Action<bool> delg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler=null)
	{
		// The tutorial path sends the type code and field ID and applies a reduced response: map
		// info, chips, discoveries, owned fields and own unit tasks. It sets no team or enemy
		// tasks, reinforcements or fleet tasks.
		if (TutorialManager.IsTutorial)
		{
			return RequestComm( Tutorial2FieldMapRequest.Create( type, grid.FieldID ), (bool success, ServerWebResponse response) => {
				if( success )
				{
					Tutorial2FieldMapResponse fieldmap = response as Tutorial2FieldMapResponse;
					if( fieldmap != null )
					{
						// Map info is stored before the window moves because UpdateMapchipBaseGrid
						// calls IsInField, which returns false for every grid while m_MapInfo is
						// null. The window base is then set 94 chips left of and above the
						// requested grid, which centres it: for grid (10, −3) the base becomes
						// (−84, −97).
						SetMapInfo( fieldmap.map_info );

						// Model View
						UpdateMapchipBaseGrid( grid.col - c_HalfDataAreaColNum, grid.row - c_HalfDataAreaRowNum );

						PlayerContext.resource = fieldmap.resource;

						// Users are registered before SetMapchip because a siege owner's alliance,
						// and the team test for each fleet, are looked up in m_UserDict.
						SetUsers( fieldmap.users, fieldmap.alliances );

						// Returns the field IDs whose chips were rewritten from field_base;
						// SetDiscoveryInfo then drops discoveries only on those fields instead of
						// clearing everything.
						Dictionary<int, int> updateGridList = SetMapchip( fieldmap.field_base, fieldmap.field_data, fieldmap.field_group );

						SetDiscoveryInfo( fieldmap.ruin, fieldmap.container, null, updateGridList );

						// Must follow SetMapchip. SetMapchip clears the fleet caches, and
						// SetOwnField adds an own fleet only for a field that still has none in
						// m_FleetDictByFieldID.
						SetOwnField( fieldmap.own_field_list );

						// Reset to the maximum so SetUnitTask can lower it to the earliest
						// positive arrival among the new tasks; without the reset an older,
						// smaller time would survive.
						m_UnitMoveCompleteTime = long.MaxValue;
						SetUnitTask( ref m_OwnUnitMovementsSortie, fieldmap.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
						// Applies the fresh own movements to unit view states; BuildUnitTaskMap
						// then regroups the movement lists by destination field.
						UpdateSortieListByUnitTask();
						BuildUnitTaskMap();

						// Only the FieldID of the reused grid object is replaced, taken from the
						// enemy field in the tutorial response.
						m_TutorialTargetPos.FieldID = fieldmap.enemy_field_id;

						// In the tutorial the assign flag comes from the request type, true only
						// for type 2; the live path uses the server's req_unit_active_set instead.
						m_AssignUnitNecessary = type == 2;   // 出撃
					}
				}
				// The caller's delegate runs on failure too, after any state update, with the
				// success flag passed through.
				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}
		else
		{
			// IsReportDisp is converted to 1 or 0 for the request.
			int flag_report_disp = IsReportDisp ? 1 : 0;
			return RequestComm( FieldMapRequest.Create( grid.FieldID, flag_report_disp ), (bool success, ServerWebResponse response) => {
				if( success )
				{
					FieldMapResponse fieldmap = response as FieldMapResponse;
					if( fieldmap != null )
					{
						SetMapInfo( fieldmap.map_info );

						// Model View
						UpdateMapchipBaseGrid( grid.col - c_HalfDataAreaColNum, grid.row - c_HalfDataAreaRowNum );

						PlayerContext.resource = fieldmap.resource;

						SetUsers( fieldmap.users, fieldmap.alliances );

						// Stored before SetMapchip because, in battle type 5, IsTeamFleet calls
						// getBattleQuickSide while fleets are sorted into the own and team lists.
						m_BattleQuickInfo = fieldmap.battle_quick;

						Dictionary<int, int> updateGridList = SetMapchip( fieldmap.field_base, fieldmap.field_data, fieldmap.field_group );

						SetDiscoveryInfo( fieldmap.ruin, fieldmap.container, null, updateGridList );

						SetOwnField( fieldmap.own_field_list );

						m_UnitMoveCompleteTime = long.MaxValue;
						// All three movement lists are rebuilt after the single reset, so
						// m_UnitMoveCompleteTime ends as the earliest arrival over own, team and
						// enemy tasks together.
						SetUnitTask( ref m_OwnUnitMovementsSortie, fieldmap.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
						SetUnitTask( ref m_TeamUnitMovementsSortie, fieldmap.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
						SetUnitTask( ref m_EnemyAttackMovements, fieldmap.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );

						// Set before UpdateSortieListByUnitTask, because that method falls back to
						// the reinforcement list for predictions that have no matching movement.
						SetUnitReinforcements( ref m_OwnUnitReinforcements, fieldmap.reinforce_list );

						// Runs before the task pass, so for each unit the view state written by
						// UpdateSortieListByUnitTask is the one left last.
						UpdateSortieListByAssignInfo( fieldmap.unit_assign_info );
						UpdateSortieListByUnitTask();
						BuildUnitTaskMap();

						// The own pass resets m_TransitionCompleteTime and reports whether it
						// found a finish time. Passing that result as isReset to the team pass
						// stops the second call from discarding the minimum just found.
						// UpdateAreaFleetTask never resets, so the final value is the earliest
						// finish across all three task lists.
						bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, fieldmap.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
						UpdateFleetTask( ref m_TeamFleetList, fieldmap.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
						UpdateAreaFleetTask( fieldmap.commander_task );
						// Rebuilt after the fleet tasks because the unit field list is derived
						// from m_OwnFleetList, which SetMapchip, SetOwnField and UpdateFleetTask
						// have just changed.
						CreateUnitFieldListFromOwnFleetList();
						UpdateUnitComposeDataModel();

						SetHoldCommanderList( fieldmap.hold_commander_list );

						// Bookmarks replace all ten jump slots, and the tower and castle arrays
						// below are replaced wholesale as well.
						SetShortcuts( fieldmap.bookmarks );

						SetTowerImpList( fieldmap.tower_imp_list );

						SetAlCastleList( fieldmap.al_castle_list );

						SetBattleReports( fieldmap.field_report );

						// Global player data is overwritten only when the response carries it, so
						// a null field keeps the previous value; quest and its client action list
						// change together.
						if( fieldmap.news != null )				PlayerContext.news = fieldmap.news;
						if( fieldmap.quest != null )
						{
							PlayerContext.quest = fieldmap.quest;
							PlayerContext.actionList = fieldmap.quest_client_action;
						}
						if( fieldmap.skit != null )				PlayerContext.skit = fieldmap.skit;
						// 戦域クエスト情報
						m_BattleQuestId = fieldmap.battle_quest_id;
						// Unlike the PlayerContext fields above, the battle quest ID, quest and
						// skit are overwritten even when the response holds null.
						m_BattleQuest = fieldmap.battle_quest;
						// 戦域スキット情報
						m_BattleSkit = fieldmap.battle_skit;
						// Copied into a new list, so later edits to PlayerContext.popupMessage
						// leave the response array untouched.
						if( fieldmap.popup_message != null )	PlayerContext.popupMessage = new List<string>(fieldmap.popup_message);

						// Any nonzero req_unit_active_set marks that units must be assigned.
						m_AssignUnitNecessary = fieldmap.req_unit_active_set != 0;	// 出撃・派遣
						// 作戦二番艦ブーストの発生
						if (fieldmap.is_commander_bonus != 0) {
							// The bonus is written only when is_commander_bonus is nonzero;
							// otherwise the previous PlayerContext value is kept.
							PlayerContext.battleshipBonus = fieldmap.commander_bonus;
						}
					}
				}
				if( delg != null )
				{
					delg( success );
				}
			}, (ServerWebResponse resp) => {
				// Error chain: BattleFinCheck gets the first chance, and a true result ends it.
				// Otherwise the caller's handler, if one was given, decides; with neither, the
				// result is false.
				if (BattleFinCheck.ErrMsgHandler(resp))
				{
					return true;
				}

				if( errmsgHandler != null )
				{
					return errmsgHandler( resp );
				}

				return false;
			}, null );
		}
	}

	/// <summary>
	/// マップ情報の取得
	/// </summary>
	public SSvFieldMapInfo getMapInfo()
	{
		return( m_MapInfo );
	}

	/// <summary>
	/// フィールド内判定
	/// </summary>
	public bool IsInField( int col, int row )
	{
		// With no map info loaded, every grid counts as outside, so getMapchip returns the
		// out-field dummy until the first field-map response arrives.
		if (m_MapInfo == null)
		{
			return false;
		}

		// Bounds are symmetric around the origin. With lx_max 50, columns −50 to 50 pass, while
		// −51 and 51 fail.
		if( Mathf.Abs(col) > m_MapInfo.lx_max ) return false;
		if( Mathf.Abs(row) > m_MapInfo.ly_max ) return false;

		return( true );
	}
	/// <summary>
	/// Grid overload that checks the grid's col and row.
	/// </summary>
	public bool IsInField( FieldDef.Grid grid )
	{
		return( IsInField( grid.col, grid.row ) );
	}

	/// <summary>
	/// マップチップデータ取得
	/// </summary>
	public FieldDef.Mapchip getMapchip( FieldDef.Grid grid )
	{
		// Three outcomes: a real table chip when the grid is inside both the map bounds and the
		// 189-chip window, the in-field dummy when it is in bounds but outside the window, and the
		// out-field dummy otherwise. Example: with base (−84, −97), grid (10, −3) maps to local
		// (94, 94), which is index 94 + 94 × 189 = 17,860.
		FieldDef.Mapchip mapchip = null;
		if( IsInField( grid ) )
		{
			if( grid.col >= m_BaseGridCol && grid.col < m_BaseGridCol+c_DataAreaColNum ) 
			{
				if( grid.row >= m_BaseGridRow && grid.row < m_BaseGridRow+c_DataAreaRowNum ) 
				{
					int col = grid.col - m_BaseGridCol;
					int row = grid.row - m_BaseGridRow;
					mapchip = m_MapchipTable[col + row*c_DataAreaColNum];
				}
				else
				{
					mapchip = m_DummyMapchipInfield;
				}
			}
			else
			{
				mapchip = m_DummyMapchipInfield;
			}
		}
		else
		{
			mapchip = m_DummyMapchipOutfield;
		}
		return( mapchip );
	}

	/// <summary>
	/// マップチップデータ配列取得(3*3)
	/// </summary>
	public FieldDef.Mapchip[,] getMapchipGrid3x3( int gridCol, int gridRow )
	{
		// Fills a 3 × 3 neighbourhood indexed [x, y]. [1, 1] is the given grid and [0, 0] is one
		// column left and one row up. Each cell follows the same real, in-field dummy or out-field
		// dummy rule as getMapchip.
		FieldDef.Mapchip[,] mapchipGrid = new FieldDef.Mapchip[3,3];
		for( int y=0; y<3; y++ )
		{
			int row = gridRow-1+y;
			for( int x=0; x<3; x++ )
			{
				int col = gridCol-1+x;
				if( IsInField( col, row ) )
				{
					if( col >= m_BaseGridCol && col < m_BaseGridCol+c_DataAreaColNum ) 
					{
						if( row >= m_BaseGridRow && row < m_BaseGridRow+c_DataAreaRowNum ) 
						{
							int _col = col - m_BaseGridCol;
							int _row = row - m_BaseGridRow;
							mapchipGrid[x,y] = m_MapchipTable[_col + _row*c_DataAreaColNum];
						}
						else
						{
							mapchipGrid[x,y] = m_DummyMapchipInfield;
						}
					}
					else
					{
						mapchipGrid[x,y] = m_DummyMapchipInfield;
					}
				}
				else
				{
					mapchipGrid[x,y] = m_DummyMapchipOutfield;
				}
			}
		}
		return( mapchipGrid );
	}

	/// <summary>
	/// マップチップ占有状態を取得
	/// </summary>
	/// <param name="grid">判定するグリッド</param>
	/// <returns>占有状態</returns>
	public FieldDef.TERRITORY_KIND getMapchipOccupyState( FieldDef.Grid grid )
	{
		// Resolves the grid to a chip, possibly a dummy, before classifying it.
		return getMapchipOccupyState_Core( getMapchip( grid ) );
	}

	public FieldDef.TERRITORY_KIND getMapchipOccupyState_Core( FieldDef.Mapchip mapchip )
	{
		// Checks in priority order: an owner equal to the player gives MINE, a nonzero matching
		// alliance gives MY_ALLIANCE, then a nonzero nation gives MY_NATION or ENEMY. A null chip,
		// or another user's chip with zero alliance and nation, stays NONE. Example: owner 7,
		// alliance 0 and nation 2, with player nation 1, yields ENEMY.
		FieldDef.TERRITORY_KIND occupyState = FieldDef.TERRITORY_KIND.NONE;
		if( mapchip != null )
		{
			if( mapchip.ownerID == PlayerContext.userID )
			{
				occupyState = FieldDef.TERRITORY_KIND.MINE;
			}
			else
			if( mapchip.allianceID != 0 && mapchip.allianceID == PlayerContext.resource.alliance_id )
			{
				occupyState = FieldDef.TERRITORY_KIND.MY_ALLIANCE;
			}
			else
			if( mapchip.nationID != 0 )
			{
				if( mapchip.nationID == PlayerContext.nationID )
				{
					occupyState = FieldDef.TERRITORY_KIND.MY_NATION;
				}
				else
				{
					occupyState = FieldDef.TERRITORY_KIND.ENEMY;
				}
			}
		}
		return( occupyState );
	}

	/// <summary>
	/// 艦隊が自分の所有する艦隊であるか判定
	/// </summary>
	public bool IsOwnFleet( FieldDef.Fleet fleetInfo )
	{
		// Compares only the owner ID with the player's user ID.
		return( fleetInfo.ownerID == PlayerContext.userID );
	}

	/// <summary>
	/// 艦隊が味方の所有する艦隊であるか判定
	/// </summary>
	public bool IsTeamFleet( FieldDef.Fleet fleetInfo )
	{
		// Owners missing from m_UserDict never count as team. Battle type 5 compares quick-battle
		// sides through FieldUtil.CalcTeamSide; every other type needs both the player's nation
		// and the player's alliance. SetMapchip, SetOwnField and UpdateAreaFleetTask test
		// IsOwnFleet first, so their team lists do not receive the player's own fleets.
		bool isTeamFleet = false;
		FieldDef.User userByUserID = this.getUserByUserID( fleetInfo.ownerID );
		if( userByUserID != null )
		{
			if (WarInfo.battle_type == 5)
			{
				// ブラインド戦では国で見分け
				if (FieldUtil.CalcTeamSide(getBattleQuickSide(), userByUserID.battleQuickSide) == FieldDef.TEAM_SIDE.OWN)
				{
					isTeamFleet = true;
				}
			}
			else
			if( userByUserID.nationID == PlayerContext.nationID && userByUserID.allianceID == PlayerContext.resource.alliance_id )
			{
				isTeamFleet = true;
			}
		}

		return( isTeamFleet );
	}

	/// <summary>
	/// 地形モンスター情報の取得
	/// </summary>
	/// <remarks>サーバ側で笑ってしまうくらいNPC_IDが地形種別になってるのでそのままの数値で取得</remarks>
	/// <returns>地形NPCデータ</returns>
	public SSvNPCUnitInfo getLandNPCUnitInfo( FieldDef.Mapchip mapchip )
	{
		// Chip types 6 to 9 select NPC IDs 1 to 4, and any other type leaves ID 0. The chip level
		// is passed as the third argument in every case.
		int npcId = 0;
		switch( mapchip.type )
		{
		case  6:  npcId = 1;  break;  // military_base
		case  7:  npcId = 2;  break;  // base
		case  8:  npcId = 3;  break;  // altar
		case  9:  npcId = 4;  break;  // headquarters
		default:
			break;
		}
		SSvNPCUnitInfo npcUnitInfo = DataContext.GetNPCUnitInfo( npcId, 0, mapchip.level );
		return npcUnitInfo;
	}
	/// <summary>
	/// Grid overload; a grid outside the window resolves to a dummy chip.
	/// </summary>
	public SSvNPCUnitInfo getLandNPCUnitInfo( FieldDef.Grid grid )
	{
		FieldDef.Mapchip mapchip = getMapchip( grid );
		return( getLandNPCUnitInfo( mapchip ) );
	}

	/// <summary>
	/// エースNPC情報の取得
	/// </summary>
	/// <returns>エースNPCデータ</returns>
	public SSvNPCUnitInfo getAceNPCUnitInfo( FieldDef.NPCDetail npcInfo )
	{
		// Ace NPCs use the fixed first argument 5 together with the detail's event ID and grade.
		SSvNPCUnitInfo npcUnitInfo = DataContext.GetNPCUnitInfo( 5, npcInfo.eventID, npcInfo.grade );
		return( npcUnitInfo );
	}

	/// <summary>
	/// 艦隊名を取得
	/// </summary>
	/// <param name="grid">フィールドの場所</param>
	/// <param name="type">艦隊の種類</param>
	public string getFleetName( FieldDef.Grid grid, int type )
	{
		FieldDef.Mapchip mapchip = getMapchip( grid );
		return getFleetName_Core( mapchip, type );
	}

	public string getFleetName_Core( FieldDef.Mapchip mapchip, int type )
	{
		// Name resolution falls through three sources: a non-empty custom name on the chip, the
		// battleship base data for the given type, then the field detail base data for the chip's
		// fieldDetailType. If none yields a name, the result is an empty string.
		if( mapchip != null && !string.IsNullOrEmpty( mapchip.customName ) )
		{
			return mapchip.customName;
		}
		else
		{
			SSvBattleShipBaseData info = DataContext.GetBattleShipBaseData( type );
			if( info != null )
			{
				return info.name;
			}
			else
			{
				SSvFieldDetailBaseData detail = DataContext.GetFieldDetailBaseData( mapchip.fieldDetailType );
				if (detail != null)
				{
					return detail.name;
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// 拡張フィールドの場合に親フィールドIDを取得する
	/// </summary>
	/// <returns></returns>
	public int getParentFieldID(FieldDef.Grid grid)
	{
		// Returns 0 when the field is not registered as a child in any group.
		int key = grid.FieldID;
		return m_ParentFieldIDDictByFieldID.ContainsKey(key) ? m_ParentFieldIDDictByFieldID[key] : 0;
	}

	/// <summary>
	/// 破壊済み拠点リストの取得
	/// </summary>
	/// <returns>破壊済み拠点リスト</returns>
	public List<FieldDef.Grid> getDestroyedPointList()
	{
		return m_DestroyedPointList;
	}

	/// <summary>
	/// 稼働中タワーリストの取得
	/// </summary>
	/// <returns>稼働中タワーリスト</returns>
	public List<FieldDef.Grid> getCurrentTowerList()
	{
		return m_CurrentTowerList;
	}

	public FieldDef.Grid getTutorialTargetPos()
	{
		return m_TutorialTargetPos;
	}

	public Dictionary<int, List<FieldDef.BattleReport>> getBattleReportsDictionary()
	{
		return m_BattleReportByFieldID;
	}

	public List<FieldDef.BattleReport> getBattleReportsByFieldGrid( FieldDef.Grid grid )
	{
		// Returns null, not an empty list, when the field has no reports.
		int fieldID = grid.FieldID;
		List< FieldDef.BattleReport> battleReportList = null;
		if( m_BattleReportByFieldID.ContainsKey( fieldID ) )
		{
			battleReportList = m_BattleReportByFieldID[ fieldID ];
		}
		return battleReportList;
	}

	public bool IsSortieEnable(FieldDef.Grid grid, FieldDef.NPCDetail npcInfo, SSvBattleShipBaseData shipBaseData)
	{
		// A non-null NPC detail makes the result true at once. Otherwise the result is false in
		// two cases: a chip that is NONE, MY_ALLIANCE or MY_NATION with state 2, or an unoccupied
		// chip of type 4. Every other chip, including MINE and ENEMY ones, gives true.
		// shipBaseData is not read.
		if (npcInfo != null)
		{
			return true;
		}

		bool validSortieEnable = false;
		FieldDef.TERRITORY_KIND occupyState = getMapchipOccupyState( grid );
		FieldDef.Mapchip mapchip = getMapchip( grid );
		if( occupyState == FieldDef.TERRITORY_KIND.NONE
			|| occupyState == FieldDef.TERRITORY_KIND.MY_ALLIANCE
			|| occupyState == FieldDef.TERRITORY_KIND.MY_NATION )
		{
			if( mapchip.state == 2 )
			{
				validSortieEnable = true;
			}
		}

		// 未発見の何もない場所
		bool none = false;
		if( occupyState == FieldDef.TERRITORY_KIND.NONE
			&& mapchip != null && mapchip.type == 4 )
		{
			none = true;
		}

		return !validSortieEnable && !none;
	}

	public bool IsReinforceEnable(FieldDef.Grid grid, FieldDef.NPCDetail npcInfo, SSvBattleShipBaseData shipBaseData)
	{
		// NPC targets and targets with ship data are refused before occupancy is checked. After
		// that only NONE, MY_ALLIANCE and MY_NATION allow reinforcement, so MINE and ENEMY grids
		// return false.
		if (npcInfo != null)
		{
			return false;
		}

		if (shipBaseData != null)
		{
			return false;
		}

		FieldDef.TERRITORY_KIND occupyState = getMapchipOccupyState(grid);
		if (occupyState == FieldDef.TERRITORY_KIND.NONE
			|| occupyState == FieldDef.TERRITORY_KIND.MY_ALLIANCE
			|| occupyState == FieldDef.TERRITORY_KIND.MY_NATION)
		{
			return true;
		}

		return false;
	}

	public FieldmapCommData.ATTACK_TYPE GetEnabledAttackType(FieldDef.Grid grid, FieldDef.Unit unit, FieldDef.NPCDetail npcInfo, bool is_reinforce, SSvBattleShipBaseData shipBaseData)
	{
		// The checks run in a fixed order and the first match wins: chip type, the unit's home
		// position, reinforcement, NPC presence, occupancy, then the home-with-ship case.
		FieldDef.Mapchip mapchip = this.getMapchip( grid );

		// [A]NPC系はいかなる場合も「通常攻撃」
		switch( mapchip.type )
		{
		case  4:  // craftbase
		case  6:  // base
		case  7:  // military_base
		case  8:  // altar
		case  9:  // headquarters
			return FieldmapCommData.ATTACK_TYPE.NORMAL;
		case  5:  // time_holding_facility
			// Type 5 returns NORMAL only in state 3; any other state continues to the later
			// checks.
			int state = mapchip.state;
			if( state == 3 ) return FieldmapCommData.ATTACK_TYPE.NORMAL;
			break;
		default:
			break;
		}

		// [B]自分の場所もしくは基地にいる部隊はNPCに攻撃している時、もしくは増援中なら「通常攻撃」
		bool unitHome = false;
		// A unit counts as at home when its grid field is 0 or the castle field. Without ship data
		// that alone decides NORMAL; with ship data, unitHome is kept for the DEPART_FLEET_ATTACK
		// check below.
		if( unit.unit_grid.FieldID == 0 || unit.unit_grid.FieldID == WarInfo.castle_field_id )
		{
			unitHome = true;
			if (shipBaseData == null)
			{
				return FieldmapCommData.ATTACK_TYPE.NORMAL;
			}
		}
		if( is_reinforce )
		{
			return FieldmapCommData.ATTACK_TYPE.NORMAL;
		}

		// [C]NPC基地にいるなら「通常攻撃」
		if( npcInfo != null && npcInfo.isValid )
		{
			return FieldmapCommData.ATTACK_TYPE.NORMAL;
		}

		// [E]自分の施設か自国NPCか何もないフィールドにいるなら「移動（部隊のみ）」
		FieldDef.TERRITORY_KIND occupyState = this.getMapchipOccupyState(grid);
		// Reached only when none of the earlier returns applied; an unoccupied grid then gives
		// MOVE_FLEET.
		if (occupyState == FieldDef.TERRITORY_KIND.NONE)
		{
			return FieldmapCommData.ATTACK_TYPE.MOVE_FLEET;
		}

		// [F]自分の場所もしくは基地にいる部隊はその他場所にいるなら「部隊の移動/出撃」、NPCは「移動/出撃」
		if ((unitHome && shipBaseData != null))
		{
			// Home units with ship data on an occupied grid depart from their base. Everything
			// else, such as a unit away from home targeting an enemy-owned chip of type 1, falls
			// through to MOVE_FLEET_ATTACK.
			return FieldmapCommData.ATTACK_TYPE.DEPART_FLEET_ATTACK;
		}

		// [D]他のフィールドにいる部隊は「移動/攻撃」
		return FieldmapCommData.ATTACK_TYPE.MOVE_FLEET_ATTACK;
	}

	/// <summary>
	/// 攻撃タイプの定義
	/// </summary>
	public enum ATTACK_TYPE
	{
		NORMAL = 0,					// そのまま攻撃
		MOVE_FLEET = 1,				// 艦隊を移動だけ
		MOVE_FLEET_ATTACK = 2,		// 艦隊を移動してからユニットを移動して攻撃
		DEPART_FLEET_ATTACK = 3,	// 基地にいる艦隊からユニットを移動して攻撃
	}

	/// <summary>
	/// マップ遷移リクエスト
	/// </summary>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestSituation( Action<bool> delg )
	{
		// Chooses among three endpoints: tutorial, battle type 5 as read from
		// PlayerContext.warInfo rather than the WarInfo property, and the normal view. The first
		// two responses are copied into a new BattleSituationViewResponse with only battle_fin_dt,
		// battle_name and situation_data set; the normal response is stored as it is.
		bool valid;

		if (TutorialManager.IsTutorial) {
			valid = RequestComm( TutorialBattleSituationViewRequest.Create(), (bool success, ServerWebResponse response) => {
				if( success )
				{
					TutorialBattleSituationViewResponse situationView = response as TutorialBattleSituationViewResponse;
					if( situationView != null )
					{
						m_Situation = new BattleSituationViewResponse();
						m_Situation.battle_fin_dt			= situationView.battle_fin_dt;
						m_Situation.battle_name				= situationView.battle_name;
						m_Situation.situation_data			= situationView.situation_data;
					}
				}

				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}
		else
		if( PlayerContext.warInfo.battle_type == 5 ) {
			valid = RequestComm( BattleQuickSituationViewRequest.Create(), (bool success, ServerWebResponse response) => {
				if( success )
				{
					BattleQuickSituationViewResponse situationView = response as BattleQuickSituationViewResponse;
					if( situationView != null )
					{
						m_Situation = new BattleSituationViewResponse();
						m_Situation.battle_fin_dt			= situationView.battle_fin_dt;
						m_Situation.battle_name				= situationView.battle_name;
						m_Situation.situation_data			= situationView.situation_data;
					}
				}

				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}
		else {
			valid = RequestComm( BattleSituationViewRequest.Create(), (bool success, ServerWebResponse response) => {
				if( success )
				{
					BattleSituationViewResponse situationView = response as BattleSituationViewResponse;
					if( situationView != null )
					{
						m_Situation = situationView;
					}
				}

				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}
		
		// Once the request is accepted the stored situation is cleared, so getSituation returns
		// null until a completion callback running after this line stores a new response.
		if( valid )
		{
			m_Situation = null;
		}

		return( valid );
	}

	/// <summary>
	/// 交戦情報の取得
	/// </summary>
	/// <returns>交戦データ</returns>
	public BattleSituationViewResponse getSituation()
	{
		return( m_Situation );
	}

	/// <summary>
	/// 艦隊リストの取得
	/// </summary>
	/// <returns>地域にある艦隊リスト</returns>
	public List<FieldDef.Fleet> getAreaFleetList()
	{
		return( m_AreaFleetList );
	}

	/// <summary>
	/// 艦隊リストの取得
	/// </summary>
	/// <returns>自分の所有する艦隊リスト</returns>
	public List<FieldDef.Fleet> getOwnFleetList()
	{
		return( m_OwnFleetList );
	}

	/// <summary>
	/// 艦隊リストの取得
	/// </summary>
	/// <returns>味方の所有する艦隊リスト</returns>
	public List<FieldDef.Fleet> getTeamFleetList()
	{
		return( m_TeamFleetList );
	}

	/// <summary>
	/// フィールドIDから艦隊リストの取得
	/// </summary>
	public List<FieldDef.Fleet> getFleetListByFieldID( int fieldID )
	{
		// Returns null when no fleet is registered at the field. SetMapchip, SetOwnField and the
		// task updaters keep this dictionary in step with m_AreaFleetList.
		List<FieldDef.Fleet> fleetList = null;
		if( m_FleetDictByFieldID.ContainsKey( fieldID ) )
		{
			fleetList = m_FleetDictByFieldID[fieldID];
		}

		return fleetList;
	}

	/// <summary>
	/// フィールドIDから艦隊リストの取得
	/// </summary>
	public List<FieldDef.Fleet> getFleetListByFieldColRow( int col, int row )
	{
		// Converts the column and row to a field ID with FieldUtil.ColRow2FieldID before the
		// lookup.
		int fieldID = FieldUtil.ColRow2FieldID( col, row );
		return( this.getFleetListByFieldID( fieldID ) );
	}

	/// <summary>
	/// フィールドの場所から艦隊リストの取得
	/// </summary>
	public List<FieldDef.Fleet> getFleetListByFieldGrid( FieldDef.Grid grid )
	{
		return( this.getFleetListByFieldID( grid.FieldID ) );
	}

	/// <summary>
	/// 艦隊の所属を取得
	/// </summary>
	/// <remarks>恐らく外でも使われると思うので切り離し</remarks>
	/// <param name="fleet">該当艦隊</param>
	/// <returns>所属</returns>
	public FieldDef.TERRITORY_KIND getOwnerState( int ownerID )
	{
		// Classifies by the owner's user record rather than by a chip. The player gives MINE; the
		// same nation and alliance give MY_ALLIANCE; the same nation only gives MY_NATION; another
		// nation gives ENEMY; unknown users stay NONE. Unlike getMapchipOccupyState_Core, a
		// matching alliance alone is not enough without a matching nation.
		FieldDef.TERRITORY_KIND ownerType = FieldDef.TERRITORY_KIND.NONE;
		if( ownerID == PlayerContext.userID )
		{
			ownerType = FieldDef.TERRITORY_KIND.MINE;
		}
		else
		{
			FieldDef.User user = getUserByUserID( ownerID );
			if( user != null )
			{
				if( user.nationID == PlayerContext.nationID )
				{
					if( user.allianceID == PlayerContext.resource.alliance_id )
					{
						ownerType = FieldDef.TERRITORY_KIND.MY_ALLIANCE;
					}
					else
					{
						ownerType = FieldDef.TERRITORY_KIND.MY_NATION;
					}
				}
				else
				{
					ownerType = FieldDef.TERRITORY_KIND.ENEMY;
				}
			}
		}
		return( ownerType );
	}

	/// <summary>
	/// 艦隊の所属を取得
	/// </summary>
	/// <param name="fleet">該当艦隊</param>
	/// <returns>所属</returns>
	public FieldDef.TERRITORY_KIND getFleetOwnerType(FieldDef.Fleet fleet)
	{
		return( getOwnerState( fleet.ownerID ) );
	}

	// ------------------------------------------

	/// <summary>
	/// ユーザー情報の取得
	/// </summary>
	/// <param name="userID">ユーザーID</param>
	/// <returns>ユーザー情報</returns>
	public FieldDef.User getUserByUserID( int userID )
	{
		// Returns null for IDs absent from m_UserDict, which SetUsers rebuilds on every field-map
		// load.
		FieldDef.User userInfo = null;
		if( m_UserDict.ContainsKey( userID ) )
		{
			userInfo = m_UserDict[userID];
		}
		return userInfo;
	}

	/// <summary>
	/// フィールド名変更リクエスト
	/// </summary>
	/// <param name="grid">対象グリッド</param>
	/// <param name="newName">新しい名前</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestFieldRename( FieldDef.Grid grid, string newName, Action<bool> delg )
	{
		// Uri.EscapeUriString percent-encodes characters such as spaces and non-ASCII text, so a
		// name like "North Base" is sent as "North%20Base".
		string encoded_name = Uri.EscapeUriString(newName);

		bool ret = RequestComm( FieldNameSetRequest.Create( grid.FieldID, encoded_name ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				FieldNameSetResponse field_name_set = response as FieldNameSetResponse;
				// The response's owned-field list replaces m_OwnFieldList and refreshes chip
				// custom names and fleet names.
				SetOwnField( field_name_set.own_field_list );
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 出撃可能ユニットリストリクエスト
	/// </summary>
	/// <param name="grid">対象グリッド</param>
	/// <param name="delg">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestSortieUnitList( FieldDef.Grid grid, Action<bool> delg )
	{
		bool valid;
		// Both branches fill the sortie units, the unit field list and the compose data in the
		// same order; the tutorial request carries no field ID.
		if( TutorialManager.IsTutorial )
		{
			valid = RequestComm( Tutorial2BattleUnitSortieSelectRequest.Create(), (bool success, ServerWebResponse response) => {
				if( success )
				{
					Tutorial2BattleUnitSortieSelectResponse sortie_select = response as Tutorial2BattleUnitSortieSelectResponse;
					if( sortie_select != null )
					{
						SetSortieUnit( sortie_select.own_unit_list, sortie_select.unit_supporter_list );
						CreateUnitFieldListFromOwnFleetList();
						SetUnitComposeDataModel( sortie_select.own_unit_list, sortie_select.unit_monster_list, sortie_select.unit_pilot_list, sortie_select.unit_supporter_list );
					}
				}
				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}
		else
		{
			valid = RequestComm( BattleUnitSortieSelectRequest.Create( grid.FieldID ), (bool success, ServerWebResponse response) => {
				if( success )
				{
					BattleUnitSortieSelectResponse sortie_select = response as BattleUnitSortieSelectResponse;
					if( sortie_select != null )
					{
						SetSortieUnit( sortie_select.own_unit_list, sortie_select.unit_supporter_list );
						CreateUnitFieldListFromOwnFleetList();
						SetUnitComposeDataModel( sortie_select.own_unit_list, sortie_select.unit_monster_list, sortie_select.unit_pilot_list, sortie_select.unit_supporter_list );
					}
				}
				if( delg != null )
				{
					delg( success );
				}
			}, null, null );
		}

		// Once the request is accepted, SetSortieUnit is also called here with null unit and
		// supporter arrays.
		if( valid )
		{
			SSvFieldMapOwnUnitInfo[] noUnitList = null;
			SSvSupporter[] noSupporterList = null;
			SetSortieUnit( noUnitList, noSupporterList );
		}

		return( valid );
	}

	/// <summary>
	/// フィールド情報の取得
	/// </summary>
	/// <returns>自分の所有するフィールド情報</returns>
	public List<FieldDef.OwnFieldDetail> getOwnFieldList()
	{
		return( m_OwnFieldList );
	}

	/// <summary>
	/// フィールドの場所からフィールド情報を取得
	/// </summary>
	/// <remarks>所有フィールドは基本的にそんなに変化しないハズなので一旦Listで持っておいた方を処理する意味結果として早い</remarks>
	public FieldDef.OwnFieldDetail getOwnFieldByFieldGrid( FieldDef.Grid grid )
	{
		// Linear scan matching on col and row; returns the first match, or null when none matches.
		FieldDef.OwnFieldDetail ownFieldInfo = null;

		foreach( FieldDef.OwnFieldDetail ownField in m_OwnFieldList )
		{
			if( ownField.grid.col == grid.col && ownField.grid.row == grid.row )
			{
				ownFieldInfo = ownField;
				break;
			}
		}

		return ownFieldInfo;
	}

	// ------------------------------------------

	/// <summary>
	/// 発見内容の取得
	/// </summary>
	public List<FieldDef.DiscoveryInfo> getDiscoveryInfoList()
	{
		return m_DiscoveryInfoList;
	}

	public List<FieldDef.DiscoveryInfo> getDiscoveryInfoListByFieldGrid( FieldDef.Grid grid )
	{
		List<FieldDef.DiscoveryInfo> discoveryList = null;
		// Returns null when the field has no discoveries. The returned list is the cached one, so
		// a caller's edits change the cache.
		if( m_DiscoveryInfoDictByFieldID.ContainsKey( grid.FieldID ) )
		{
			discoveryList = m_DiscoveryInfoDictByFieldID[ grid.FieldID ];
		}
		return discoveryList;
	}

	public FieldDef.DiscoveryInfo getFirstDiscoveryNPCInfoByFieldGrid( FieldDef.Grid grid )
	{
		// Returns the first entry of type NPC in the field's list, or null; only ruins with a
		// nonzero hint become NPC entries.
		FieldDef.DiscoveryInfo discoveryInfo = null;
		if( m_DiscoveryInfoDictByFieldID.ContainsKey( grid.FieldID ) )
		{
			foreach( FieldDef.DiscoveryInfo info in m_DiscoveryInfoDictByFieldID[ grid.FieldID ] )
			{
				if( info.type == FieldDef.DiscoveryInfo.TYPE.NPC )
				{
					discoveryInfo = info;
					break;
				}
			}
		}

		return discoveryInfo;
	}

	public List<SSvFieldMapNPCPilotInfo> getNewNPCPilotList( int hintType )
	{
		// Hint type 2 selects pilots with a nonzero event_id, and every other hint type selects
		// those with event_id 0. Each call returns a new list, so edits to the result leave the
		// cache unchanged.
		if( hintType == 2 )
		{
			return( m_NewNPCPilotList.FindAll (
				delegate( SSvFieldMapNPCPilotInfo t ) {
					return( t.event_id != 0 );
				}
			) );
		}
		else
		{
			return( m_NewNPCPilotList.FindAll (
				delegate( SSvFieldMapNPCPilotInfo t ) {
					return( t.event_id == 0 );
				}
			) );
		}
	}

	/// <summary>
	/// ユニットの出撃リクエスト
	/// </summary>
	/// <param name="unitGrid">出撃ユニットのグリッド情報</param>
	/// <param name="unitIdx">出撃ユニット番号</param>
	/// <param name="targetGrid">対象のグリッド情報</param>
	/// <param name="targetID">対象の個別ID。出発基地の場合0＝基地ID、それ以外は施設の個別ID。</param>
	/// <param name="isFleetMove">出発基地の艦隊も移動させるか</param>
	/// <param name="commanderID">出発基地を移動した場合の艦隊の種別</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestSortieUnit(FieldDef.Grid unitGrid, int unitIdx, FieldDef.Grid targetGrid, long targetID, bool isFleetMove, int commanderID, FieldDef.Grid refGrid, Action<bool> delg)
	{
		// The three grids are reduced to field IDs up front. The tutorial request ignores them,
		// along with the unit index, target ID and fleet options.
		int fieldID = unitGrid.FieldID;
		int tgtFieldID = targetGrid.FieldID;
		int curFieldID = refGrid.FieldID;

		bool ret;
		if( TutorialManager.IsTutorial )
		{
			ret = RequestComm( Tutorial2BattleUnitSortieRequest.Create(), (bool success, ServerWebResponse response) => {
				if( success )
				{
					Tutorial2BattleUnitSortieResponse unit_sortie = response as Tutorial2BattleUnitSortieResponse;
					
					// The tutorial sortie refreshes only own movements and the message fields;
					// team, enemy, reinforcement and fleet data are left as they were.
					m_UnitMoveCompleteTime = long.MaxValue;
					SetUnitTask( ref m_OwnUnitMovementsSortie, unit_sortie.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
					UpdateSortieListByUnitTask();
					BuildUnitTaskMap();
					
					m_MsgMobileSuitID = unit_sortie.msg_monster_id;
					m_MsgPilotID = unit_sortie.msg_pilot_id;
					m_MsgPilotComment = unit_sortie.msg_pilot_comment;
					m_MsgNationID = unit_sortie.msg_nation_id;
				}
				if( delg != null )
				{
					delg( success );
				}
			}, null, null );			
		}
		else
		{
			// isFleetMove is sent as 1 or 0. The refresh follows the field-map order: reset the
			// move time, rebuild movements and reinforcements, update unit view states, regroup by
			// field, then fleet tasks and the unit field list.
			ret = RequestComm( BattleUnitSortieRequest.Create( fieldID, unitIdx, tgtFieldID, targetID, isFleetMove ? 1 : 0, commanderID, curFieldID ), (bool success, ServerWebResponse response) => {
				if( success )
				{
					BattleUnitSortieResponse unit_sortie = response as BattleUnitSortieResponse;
					
					m_UnitMoveCompleteTime = long.MaxValue;
					SetUnitTask( ref m_OwnUnitMovementsSortie, unit_sortie.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
					SetUnitTask( ref m_TeamUnitMovementsSortie, unit_sortie.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
					SetUnitTask( ref m_EnemyAttackMovements, unit_sortie.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );
					SetUnitReinforcements( ref m_OwnUnitReinforcements, unit_sortie.reinforce_list );
					UpdateSortieListByUnitTask();
					BuildUnitTaskMap();
					
					bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, unit_sortie.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
					UpdateFleetTask( ref m_TeamFleetList, unit_sortie.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
					CreateUnitFieldListFromOwnFleetList();
					UpdateUnitComposeDataModel();
					
					SetHoldCommanderList( unit_sortie.hold_commander_list );
					
					// The message IDs and comment are overwritten on each successful sortie, and
					// the getMessage getters return whatever the latest sortie or reinforce
					// response left.
					m_MsgMobileSuitID = unit_sortie.msg_monster_id;
					m_MsgPilotID = unit_sortie.msg_pilot_id;
					m_MsgPilotComment = unit_sortie.msg_pilot_comment;
					m_MsgNationID = unit_sortie.msg_nation_id;

					if( unit_sortie.news != null )				PlayerContext.news = unit_sortie.news;
					if( unit_sortie.quest != null )
					{
						PlayerContext.quest = unit_sortie.quest;
						PlayerContext.actionList = unit_sortie.quest_client_action;
					}
					if( unit_sortie.skit != null )				PlayerContext.skit = unit_sortie.skit;
				}
				if( delg != null )
				{
					delg( success );
				}
			}, BattleFinCheck.ErrMsgHandler, null );
		}

		return ret;
	}

	/// <summary>
	/// ユニットの出撃キャンセルリクエスト
	/// </summary>
	/// <param name="batchID">キャンセルするユニットバッチID</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestSortieCancel(long batchID, FieldDef.Grid refGrid, Action<bool> delg)
	{
		int curFieldID = refGrid.FieldID;

		// Same refresh sequence as a sortie, minus the message fields; the batch ID selects the
		// movement to cancel.
		bool ret = RequestComm( BattleUnitSortieCancelRequest.Create( batchID, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleUnitSortieCancelResponse unit_sortie_cancel = response as BattleUnitSortieCancelResponse;

				m_UnitMoveCompleteTime = long.MaxValue;
				SetUnitTask( ref m_OwnUnitMovementsSortie, unit_sortie_cancel.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
				SetUnitTask( ref m_TeamUnitMovementsSortie, unit_sortie_cancel.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
				SetUnitTask( ref m_EnemyAttackMovements, unit_sortie_cancel.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );
				SetUnitReinforcements( ref m_OwnUnitReinforcements, unit_sortie_cancel.reinforce_list );
				UpdateSortieListByUnitTask();
				BuildUnitTaskMap();

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, unit_sortie_cancel.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, unit_sortie_cancel.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();
				
				SetHoldCommanderList( unit_sortie_cancel.hold_commander_list );
				
				if( unit_sortie_cancel.news != null )		PlayerContext.news = unit_sortie_cancel.news;
				if( unit_sortie_cancel.quest != null )
				{
					PlayerContext.quest = unit_sortie_cancel.quest;
					PlayerContext.actionList = unit_sortie_cancel.quest_client_action;
				}
				if( unit_sortie_cancel.skit != null )		PlayerContext.skit = unit_sortie_cancel.skit;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// ユニットの即時帰還リクエスト
	/// </summary>
	/// <param name="batchID">即時帰還するユニットバッチID</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestReturnImmediate(long batchID, FieldDef.Grid refGrid, Action<bool> delg)
	{
		int curFieldID = refGrid.FieldID;

		bool ret = RequestComm( BattleUnitReturnImmediateRequest.Create( batchID, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleUnitReturnImmediateResponse unit_return_imm = response as BattleUnitReturnImmediateResponse;

				// An immediate return updates player resources from the response before the
				// movement refresh.
				PlayerContext.resource = unit_return_imm.resource;

				m_UnitMoveCompleteTime = long.MaxValue;
				SetUnitTask( ref m_OwnUnitMovementsSortie, unit_return_imm.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
				SetUnitTask( ref m_TeamUnitMovementsSortie, unit_return_imm.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
				SetUnitTask( ref m_EnemyAttackMovements, unit_return_imm.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );
				SetUnitReinforcements( ref m_OwnUnitReinforcements, unit_return_imm.reinforce_list );
				UpdateSortieListByUnitTask();
				BuildUnitTaskMap();

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, unit_return_imm.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, unit_return_imm.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();

				if( unit_return_imm.news != null )		PlayerContext.news = unit_return_imm.news;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 増援開始リクエスト
	/// </summary>
	public bool RequestReinforceStart(FieldDef.Grid unitGrid, int unitIdx, FieldDef.Grid targetGrid, FieldDef.Grid refGrid, Action<bool> delg )
	{
		int fieldID = unitGrid.FieldID;
		int tgtFieldID = targetGrid.FieldID;
		int curFieldID = refGrid.FieldID;

		// The refresh matches a sortie's, including the message fields, but held commanders, quest
		// and skit are not updated.
		bool ret = RequestComm( BattleUnitReinforceRequest.Create( fieldID, unitIdx, tgtFieldID, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleUnitReinforceResponse unit_reinforce = response as BattleUnitReinforceResponse;

				m_UnitMoveCompleteTime = long.MaxValue;
				SetUnitTask( ref m_OwnUnitMovementsSortie, unit_reinforce.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
				SetUnitTask( ref m_TeamUnitMovementsSortie, unit_reinforce.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
				SetUnitTask( ref m_EnemyAttackMovements, unit_reinforce.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );
				SetUnitReinforcements( ref m_OwnUnitReinforcements, unit_reinforce.reinforce_list );
				UpdateSortieListByUnitTask();
				BuildUnitTaskMap();

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, unit_reinforce.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, unit_reinforce.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();

				m_MsgMobileSuitID = unit_reinforce.msg_monster_id;
				m_MsgPilotID = unit_reinforce.msg_pilot_id;
				m_MsgPilotComment = unit_reinforce.msg_pilot_comment;
				m_MsgNationID = unit_reinforce.msg_nation_id;

				if( unit_reinforce.news != null )		PlayerContext.news = unit_reinforce.news;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 増援終了リクエスト
	/// </summary>
	public bool RequestReinforceEnd(FieldDef.Grid unitGrid, int unitIdx, FieldDef.Grid refGrid, Action<bool> delg )
	{
		int fieldID = unitGrid.FieldID;
		int curFieldID = refGrid.FieldID;

		// Takes no target grid. The refresh matches the reinforce start, except that the message
		// fields are left unchanged.
		bool ret = RequestComm( BattleUnitReinforceFinRequest.Create( fieldID, unitIdx, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleUnitReinforceFinResponse unit_reinforce = response as BattleUnitReinforceFinResponse;

				m_UnitMoveCompleteTime = long.MaxValue;
				SetUnitTask( ref m_OwnUnitMovementsSortie, unit_reinforce.own_unit_sortie_task, FieldDef.TERRITORY_KIND.MINE );
				SetUnitTask( ref m_TeamUnitMovementsSortie, unit_reinforce.team_unit_sortie_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE );
				SetUnitTask( ref m_EnemyAttackMovements, unit_reinforce.enemy_unit_sortie_task, FieldDef.TERRITORY_KIND.ENEMY );
				SetUnitReinforcements( ref m_OwnUnitReinforcements, unit_reinforce.reinforce_list );
				UpdateSortieListByUnitTask();
				BuildUnitTaskMap();

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, unit_reinforce.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, unit_reinforce.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();

				if( unit_reinforce.news != null )		PlayerContext.news = unit_reinforce.news;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	///  ユニットを出撃可能な場所から出撃リストを取得
	/// </summary>
	public bool RequestAssignUnitList(Action<bool> delg)
	{
		// Passes zeros for all three arguments of UnitListViewRequest.Create. On success the four
		// arrays are cached for RequestChangeUnitField, which needs them because its response
		// holds only the unit list.
		bool valid = RequestComm( UnitListViewRequest.Create(0,0,0), (bool success, ServerWebResponse response) => {
			if( success )
			{
				UnitListViewResponse unit_list = response as UnitListViewResponse;
				if( unit_list != null)
				{
					SetSortieUnit( unit_list.unit_list, unit_list.unit_field, unit_list.monster_list, unit_list.pilot_list, unit_list.supporter_list, null, false );
					
					SetUnitFieldList( unit_list.unit_field );
					SetUnitComposeDataModel( unit_list.unit_list, unit_list.unit_field, unit_list.monster_list, unit_list.pilot_list, unit_list.supporter_list );
					m_Unit_Field = unit_list.unit_field;
					m_Monster_List = unit_list.monster_list;
					m_Pilot_List = unit_list.pilot_list;
					m_Supporter_List = unit_list.supporter_list;
				}
			}

			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return( valid );
	}

	/// <summary>
	/// ユニットの変更
	/// </summary>
	public bool RequestChangeUnitField( FieldDef.Unit unit, FieldDef.Grid grid, Action<bool> delg )
	{
		int fieldID = grid.FieldID;
		// The castle field is sent as field ID 0; any other field is sent unchanged.
		if( grid.FieldID == WarInfo.castle_field_id )
		{
			fieldID = 0;
		}

		bool valid = RequestComm( MonsterUnitFieldChangeRequest.Create( fieldID, unit.index ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				MonsterUnitFieldChangeResponse monster_unit_change = response as MonsterUnitFieldChangeResponse;
				if( monster_unit_change != null && monster_unit_change.unit_list != null)
				{
					SetSortieUnit( monster_unit_change.unit_list, m_Unit_Field, m_Monster_List, m_Pilot_List, m_Supporter_List, null, false );
					
					SetUnitFieldList( m_Unit_Field );
					SetUnitComposeDataModel( monster_unit_change.unit_list, m_Unit_Field, m_Monster_List, m_Pilot_List, m_Supporter_List );
				}
			}

			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return valid;
	}

	public bool RequestGetUnitAssignStatus(Action<bool> delg)
	{
		// Forwards to the base overload with BattleFinCheck.ErrMsgHandler as the error handler.
		bool valid = RequestGetUnitAssignStatus( delg, BattleFinCheck.ErrMsgHandler );
		return valid;
	}
	public bool RequestSetUnitAssignStatus(List<FieldDef.UnitAssign> assignList, Action<bool> delg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler=null)
	{
		// Wraps the caller's handler so BattleFinCheck.ErrMsgHandler is tried first; with a null
		// errmsgHandler, errors it does not handle return false.
		bool valid = base.RequestSetUnitAssignStatus( assignList, delg, (ServerWebResponse resp) => {
			if( BattleFinCheck.ErrMsgHandler(resp) ) return true;

			if( errmsgHandler != null )
			{
				return errmsgHandler( resp );
			}

			return false;
		} );
		return( valid );
	}

	/// <summary>
	/// 艦隊移動リクエスト
	/// </summary>
	/// <param name="gridFrom">移動元のフィールドグリッド情報</param>
	/// <param name="gridTo">移動先のフィールドグリッド情報</param>
	/// <param name="type">移動する艦隊の種別</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestMoveFleet(FieldDef.Grid gridFrom, FieldDef.Grid gridTo, int type, FieldDef.Grid refGrid, Action<bool> delg)
	{
		int fromFieldID = gridFrom.FieldID;
		int toFieldID = gridTo.FieldID;
		int curFieldID = refGrid.FieldID;

		// Only fleet caches, held commanders and news are refreshed; unit movements are not
		// touched, so m_UnitMoveCompleteTime keeps its last value.
		bool ret = RequestComm( BattleCommanderMoveRequest.Create( fromFieldID, toFieldID, type, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleCommanderMoveResponse commander_move = response as BattleCommanderMoveResponse;

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, commander_move.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, commander_move.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();

				SetHoldCommanderList( commander_move.hold_commander_list );

				if( commander_move.news != null )		PlayerContext.news = commander_move.news;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 艦隊移動キャンセルリクエスト
	/// </summary>
	/// <param name="fleet">艦隊</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestCancelMoveFleet(FieldDef.Fleet fleet, FieldDef.Grid refGrid, Action<bool> delg)
	{
		int curFieldID = refGrid.FieldID;

		bool ret = RequestComm( BattleCommanderMoveCancelRequest.Create( fleet.batchID, curFieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleCommanderMoveCancelResponse commander_move_cancel = response as BattleCommanderMoveCancelResponse;

				bool doneResetFleetListOwn = UpdateFleetTask( ref m_OwnFleetList, commander_move_cancel.own_commander_task_list, FieldDef.TERRITORY_KIND.MINE, new Func<FieldDef.Fleet, bool>(IsOwnFleet), false );
				UpdateFleetTask( ref m_TeamFleetList, commander_move_cancel.team_commander_task, FieldDef.TERRITORY_KIND.MY_ALLIANCE, new Func<FieldDef.Fleet, bool>(IsTeamFleet), doneResetFleetListOwn );
				CreateUnitFieldListFromOwnFleetList();
				UpdateUnitComposeDataModel();

				if( commander_move_cancel.news != null )		PlayerContext.news = commander_move_cancel.news;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 艦隊展開リクエスト
	/// </summary>
	/// <param name="grid">展開先のフィールドグリッド情報</param>
	/// <param name="type">展開する艦隊の種別</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestDeployFleet(FieldDef.Grid grid, int type, FieldDef.Grid refGrid, Action<bool> delg)
	{
		// Deploying is a move from the castle field to the given grid; only FieldID is set on the
		// new source grid.
		FieldDef.Grid grid_from = new FieldDef.Grid();
		grid_from.FieldID = WarInfo.castle_field_id;

		return RequestMoveFleet( grid_from, grid, type, refGrid, delg );
	}

	/// <summary>
	/// 艦隊展開キャンセルリクエスト
	/// </summary>
	/// <param name="fleet">艦隊</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestCancelDeployFleet(FieldDef.Fleet fleet, FieldDef.Grid refGrid, Action<bool> delg)
	{
		// Cancelling a deployment uses the same move-cancel request, keyed by the fleet's batch
		// ID.
		return RequestCancelMoveFleet( fleet, refGrid, delg );
	}

	/// <summary>
	/// 艦隊展開終了リクエスト
	/// </summary>
	/// <param name="grid">艦隊所有者がいるフィールドグリッド情報</param>
	/// <param name="type">艦隊種別</param>
	/// <param name="refGrid">元にしたグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestDeployFleetEnd(FieldDef.Grid grid, int type, FieldDef.Grid refGrid, Action<bool> delg)
	{
		// Ending a deployment is a move from the given grid back to the castle field.
		FieldDef.Grid grid_to = new FieldDef.Grid();
		grid_to.FieldID = WarInfo.castle_field_id;

		return RequestMoveFleet( grid, grid_to, type, refGrid, delg );
	}

	/// <summary>
	/// 発見リクエスト
	/// </summary>
	/// <param name="grid">座標</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestDiscovery(FieldDef.Grid grid, Action<bool> delg)
	{
		bool ret = RequestComm( BattleCommanderDiscoveryRequest.Create( grid.FieldID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleCommanderDiscoveryResponse commander_discovery = response as BattleCommanderDiscoveryResponse;

				// Passing null for the updated-grid dictionary makes SetDiscoveryInfo clear every
				// cached discovery before adding the new ruins and containers; a non-null ace
				// pilot list replaces m_NewNPCPilotList.
				SetDiscoveryInfo( commander_discovery.ruin, commander_discovery.container, commander_discovery.find_ace_pilot_list, null );

				if( commander_discovery.news != null )			PlayerContext.news = commander_discovery.news;
				if( commander_discovery.quest != null )
				{
					PlayerContext.quest = commander_discovery.quest;
					PlayerContext.actionList = commander_discovery.quest_client_action;
				}
				if( commander_discovery.skit != null )			PlayerContext.skit = commander_discovery.skit;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// コンテナ取得リクエスト
	/// </summary>
	/// <param name="uniqID">ユニークID</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestGetContainer(long uniqID, Action<bool> delg)
	{
		bool ret = RequestComm( BattleGetContainerRequest.Create( uniqID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleGetContainerResponse container = response as BattleGetContainerResponse;

				// The prize is kept for getLastContainerPrize, and the opened container is removed
				// from both discovery caches by its unique ID.
				FieldDef.ContainerPrize containerPrize = new FieldDef.ContainerPrize();
				containerPrize.type = container.prize_type;
				containerPrize.id = container.prize_id;
				containerPrize.num = container.prize_num;
				m_LastContainerPrize = containerPrize;

				DeleteDiscoveryInfo( uniqID );

				PlayerContext.resource = container.resource;

				if( container.news != null )		PlayerContext.news = container.news;
				if( container.quest != null )
				{
					PlayerContext.quest = container.quest;
					PlayerContext.actionList = container.quest_client_action;
				}
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;
	}

	/// <summary>
	/// 最後にコンテナで取得した内容を返す
	/// </summary>
	/// <returns>取得内容</returns>
	public FieldDef.ContainerPrize getLastContainerPrize()
	{
		return m_LastContainerPrize;
	}

	/// <summary>
	/// 発見NPCの詳細リクエスト
	/// </summary>
	/// <param name="grid">対象のグリッド情報</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestNPCDetail(FieldDef.Grid grid, Action<bool> delg)
	{
		bool valid;
		if (TutorialManager.IsTutorial)
		{
			// Tutorial and live requests both take the field ID, and both replace the detail list
			// with ruin_list.
			valid = RequestComm(Tutorial2BattleRuinDetailRequest.Create(grid.FieldID), (bool success, ServerWebResponse response) => {
				if (success)
				{
					Tutorial2BattleRuinDetailResponse ruin_detail = response as Tutorial2BattleRuinDetailResponse;

					SetNPCDetail(ruin_detail.ruin_list);
				}

				if (delg != null)
				{
					delg(success);
				}
			}, null, null);
		}
		else
		{
			valid = RequestComm(BattleRuinDetailRequest.Create(grid.FieldID), (bool success, ServerWebResponse response) => {
				if (success)
				{
					BattleRuinDetailResponse ruin_detail = response as BattleRuinDetailResponse;

					SetNPCDetail(ruin_detail.ruin_list);
				}

				if (delg != null)
				{
					delg(success);
				}
			}, null, null);
		}

		// Once the request is accepted, the detail list is emptied through SetNPCDetail(null).
		if( valid )
		{
			SetNPCDetail( null );
		}

		return( valid );
	}

	/// <summary>
	/// 発見NPCの一覧リクエスト
	/// </summary>
	/// <param name="type">表示タイプ</param>
	/// <param name="page">ページ</param>
	/// <param name="delgFinished">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestNPCList(int type, int page, Action<bool> delg)
	{
		bool ret = RequestComm( BattleRuinListRequest.Create( type, page ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleRuinListResponse ruin_list = response as BattleRuinListResponse;

				// Paging values come straight from the response, and the detail list is replaced
				// by this page's entries.
				m_NPCDetailCurrPage = ruin_list.cur_page;
				m_NPCDetailMaxPage = ruin_list.max_page;

				SetNPCDetail( ruin_list.ruin_list );
			}
			if( delg != null )
			{
				delg( success );
			}
		}, null, null );

		return ret;
	}

	/// <summary>
	/// 支援表示を変更リクエスト
	/// </summary>
	/// <param name="success">リクエスト完了通知デリゲート</param>
	/// <returns>有効リクエスト</returns>
	public bool RequestNPCPublicTypeSet(long uniqueID, int publicType, Action<bool> delg)
	{
		bool ret = RequestComm( BattleRuinPublicTypeSetRequest.Create( uniqueID, publicType ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleRuinPublicTypeSetResponse ruin_public_type_set = response as BattleRuinPublicTypeSetResponse;

				// Updates the cached detail in place instead of reading the response; an unknown
				// unique ID changes nothing.
				ModifyNPCDetailPublicType( uniqueID, publicType );
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return ret;

	}

	/// <summary>
	/// 戦域クエスト　リタイアリクエスト
	/// </summary>
	/// <returns>有効リクエスト</returns>
	public bool RequestQuestRetire(Action<bool> delg)
	{
		bool ret = RequestComm( BattleQuestRetireRequest.Create(), (bool success, ServerWebResponse response) => {
			if( success )
			{
				BattleQuestRetireResponse quest_retire = response as BattleQuestRetireResponse;

				// The response's schedule info replaces PlayerContext.warInfo.
				PlayerContext.warInfo = quest_retire.battle_sche_info;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return( ret );
	}

	/// <summary>
	/// 戦域クエスト　出撃を終了リクエスト
	/// </summary>
	/// <returns>有効リクエスト</returns>
	public bool RequestReturn(Action<bool> delg)
	{
		bool ret = RequestComm( BattleDailyRetireRequest.Create(), (bool success, ServerWebResponse response) => {
			if( success )
			{
				// Clears the saved pivot before applying the new war info, so the next
				// GetLastPivotFieldID falls back to the castle field unless the battle ID is −1.
				ClearLastPivotFieldID();

				BattleDailyRetireResponse daily_retire = response as BattleDailyRetireResponse;

				PlayerContext.warInfo = daily_retire.battle_sche_info;
			}
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return( ret );
	}

	/// <summary>
	/// 戦域クエスト　スキット既読リクエスト
	/// </summary>
	/// <returns>有効リクエスト</returns>
	public bool RequestNewSkitLook(int questID, Action<bool> delg = null)
	{
		// Marks a skit as read; no local state changes, and only the delegate is called.
		bool ret = RequestComm( NewSkitLookRequest.Create( questID ), (bool success, ServerWebResponse response) => {
			if( delg != null )
			{
				delg( success );
			}
		}, BattleFinCheck.ErrMsgHandler, null );

		return( ret );
	}

	/// <summary>
	/// ジャンプグリッドの情報を取得
	/// </summary>
	/// <returns>ジャンプグリッド情報</returns>
	public FieldDef.Shortcut[] getJumpGridShortcuts()
	{
		return( m_JumpGridShortcuts );
	}

	public bool isRegisterShotcutEnable()
	{
		// Counts valid slots; registration is possible while fewer than 10 are in use.
		int validNum = 0;
		for( int num=0; num<m_JumpGridShortcuts.Length; num++ )
		{
			FieldDef.Shortcut shortcut = m_JumpGridShortcuts[num];
			if( shortcut.isValid() )
			{
				validNum++;
			}
		}
		return( validNum < c_MaximumShortcutNum );
	}

	/// <summary>
	/// ジャンプグリッドを登録リクエスト
	/// </summary>
	public bool RequestAddJumpGridShortcut( FieldDef.Grid grid, string name, Action<bool> delg )
	{
		// Scans all slots for two things: the first invalid slot as the write target, and any slot
		// already holding this field. A duplicate returns true without a request, and no free slot
		// returns false without a request. Example: with slots 0 to 2 valid for other fields and
		// slot 3 invalid, the index is 3.
		bool res_valid = false;
		int shortcut_index = -1;
		for( int num=0; num<m_JumpGridShortcuts.Length; num++ )
		{
			FieldDef.Shortcut shortcut = m_JumpGridShortcuts[num];
			if( shortcut_index < 0 )
			{
				if( !shortcut.isValid() )
				{
					shortcut_index = num;
				}
			}
			if( shortcut.grid.FieldID == grid.FieldID )
			{
				res_valid = true;
				break;
			}
		}

		if( !res_valid && shortcut_index >= 0 )
		{
			// The server returns the full bookmark set, which replaces all slots through
			// SetShortcuts.
			bool valid = RequestComm( FieldBookmarkRegistRequest.Create(shortcut_index, grid.FieldID, name), (bool success, ServerWebResponse response) => {
				if( success )
				{
					FieldBookmarkRegistResponse bookmarkRegist = response as FieldBookmarkRegistResponse;
					SetShortcuts( bookmarkRegist.bookmarks );
				}
				if( delg != null )
				{
					delg( success );
				}
			}, BattleFinCheck.ErrMsgHandler, null );
			res_valid = valid;
		}

		return( res_valid );
	}

	/// <summary>
	/// ジャンプグリッドを削除リクエスト
	/// </summary>
	public bool RequestDeleteJumpGridShortcut( int index, Action<bool> delg )
	{
		bool res_valid = false;
		// Indexes outside 0 to 9 are refused without a request; the slot's validity is not checked
		// first.
		if( index >= 0 && index < m_JumpGridShortcuts.Length )
		{
			bool valid = RequestComm( FieldBookmarkDeleteRequest.Create(index), (bool success, ServerWebResponse response) => {
				if( success )
				{
					FieldBookmarkDeleteResponse bookmarkDelete = response as FieldBookmarkDeleteResponse;
					SetShortcuts( bookmarkDelete.bookmarks );
				}
				if( delg != null )
				{
					delg( success );
				}
			}, BattleFinCheck.ErrMsgHandler, null );
			res_valid = valid;
		}

		return( res_valid );
	}

	/// <summary>
	/// 最後に表示していた座標を記録
	/// </summary>
	public void RecordLastPivotGrid( int gridCol, int gridRow )
	{
		// Saves the battle ID alongside the field ID, so a pivot from another battle is ignored
		// later.
		int fieldID = FieldUtil.ColRow2FieldID( gridCol, gridRow );
		SystemFunction.SaveUserInt( PrefsKeyString_LastBattleID(), WarInfo.battle_id );
		SystemFunction.SaveUserInt( PrefsKeyString_LastPivotGridFieldID(), fieldID );
	}

	/// <summary>
	/// 最後に表示していた座標のフィールドIDを取得
	/// </summary>
	public int GetLastPivotFieldID()
	{
		// Returns the saved field only when the stored battle ID matches the current one. −1 is
		// the default for a missing battle key, which leads to the castle field, and the castle
		// field is also the default for the field key.
		int lastBattleID = SystemFunction.LoadUserInt( PrefsKeyString_LastBattleID(), -1 );
		if( lastBattleID == WarInfo.battle_id )
		{
			return( SystemFunction.LoadUserInt( PrefsKeyString_LastPivotGridFieldID(), WarInfo.castle_field_id ) );
		}
		return( WarInfo.castle_field_id );
	}

	/// <summary>
	/// 最後に表示していた座標をクリア
	/// </summary>
	public static void ClearLastPivotFieldID()
	{
		// Static so it can run without an instance. −1 as battle ID makes later reads fall back to
		// the castle field, and the field key is reset to the ID of grid (0, 0).
		int fieldID = FieldUtil.ColRow2FieldID( 0, 0 );
		SystemFunction.SaveUserInt( PrefsKeyString_LastBattleID(), -1 );
		SystemFunction.SaveUserInt( PrefsKeyString_LastPivotGridFieldID(), fieldID );
	}

	// ------------------------------------------

	/// <summary>
	/// ユニット移動完了時間を取得
	/// </summary>
	public long getUnitMoveCompleteTime()
	{
		// Earliest positive arrival among the movement lists since the last reset; long.MaxValue
		// means no pending arrival.
		return m_UnitMoveCompleteTime;
	}

	/// <summary>
	/// 状態遷移完了時間を取得
	/// </summary>
	public long getTransitionCompleteTime()
	{
		// Earliest positive fleet-task finish time since the last reset in UpdateFleetTask; it is
		// 0 before any fleet task update.
		return m_TransitionCompleteTime;
	}

	// ------------------------------------------

	public bool RequestReportBattleDetail( FieldDef.BattleReport report, Action<bool> delg )
	{
		// Builds the request from the report's type, filter and ID plus the current battle ID and
		// day ID from WarInfo; the result is kept for getBattleDetailResponse.
		bool valid = RequestComm( ReportBattleDetailRequest.Create( report.type, report.filter, WarInfo.battle_id, report.reportId, WarInfo.daily_begin_day_id, 1 ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				ReportBattleDetailResponse battle_detail = response as ReportBattleDetailResponse;
				m_BattleDetailResponse = battle_detail;
			}

			if( delg != null )
			{
				delg( success );
			}

		}, null, null );
		return( valid );
	}

	public ReportBattleDetailResponse getBattleDetailResponse()
	{
		return m_BattleDetailResponse;
	}

	public bool RequestTutorialClear( int clearID, Action<bool> delg )
	{
		bool valid = RequestComm( TutorialQuestClientActionClearRequest.Create( clearID ), (bool success, ServerWebResponse response) => {
			if( success )
			{
				TutorialQuestClientActionClearResponse clear = response as TutorialQuestClientActionClearResponse;

				if (clear.quest != null ){
					PlayerContext.quest = clear.quest;
					PlayerContext.actionList = clear.quest_client_action;
				}
				if (clear.skit != null )
				{
					PlayerContext.skit = clear.skit;
				}
			}
			if( delg != null )
			{
				delg( success );
			}
		}, null, null );
		return valid;
	}

	/// <summary>
	/// チュートリアル２向け戦闘結果リクエスト
	/// </summary>
	/// <param name="phase"></param>
	/// <param name="delg"></param>
	/// <returns></returns>
	public bool RequestTutorialV2ReportBattleDetail(int phase, Action<bool> delg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null )
	{
		// Cleared before sending, so a failed request leaves null instead of the previous report.
		m_BattleDetailResponse = null;

		bool valid = RequestComm(Tutorial2ReportBattleDetailRequest.Create(phase), (bool success, ServerWebResponse response) =>
		{
			if (success)
			{
				Tutorial2ReportBattleDetailResponse battle_detail = response as Tutorial2ReportBattleDetailResponse;

				// The tutorial response is copied field by field into the normal response type so
				// the same getters serve both; fields not copied stay at their defaults.
				m_BattleDetailResponse = new ReportBattleDetailResponse();

				m_BattleDetailResponse.battle_result = battle_detail.battle_result;
				m_BattleDetailResponse.battle_script = battle_detail.battle_script;
				m_BattleDetailResponse.cur_report = battle_detail.cur_report;
				m_BattleDetailResponse.mons_a_list = battle_detail.mons_a_list;
				m_BattleDetailResponse.mons_d_list = battle_detail.mons_d_list;
				m_BattleDetailResponse.dead_msg_list = battle_detail.dead_msg_list;
				m_BattleDetailResponse.supporter_msg_list = battle_detail.supporter_msg_list;
				m_BattleDetailResponse.nation_a = battle_detail.nation_a;
				m_BattleDetailResponse.nation_d = battle_detail.nation_d;
			}

			if (delg != null)
			{
				delg(success);
			}

		}, errmsgHandler, null );
		return valid;
	}

	/// <summary>
	/// ※TutorialBattleMapSceneから参照していた処理なので注意
	/// </summary>
	/// <returns>チュートリアル戦闘結果詳細情報</returns>
	public ReportBattleDetailResponse getTutorialV2BattleDetailResponse()
	{
		return m_BattleDetailResponse;
	}


	/// <summary>
	/// マップ情報のセット
	/// </summary>
	private void SetMapInfo( SSvFieldMapInfo mapInfo )
	{
		// Only the first map info triggers the infield refresh, judged by m_MapInfo having been
		// null. Later loads replace the bounds without touching chip flags, and chips are
		// reinitialized as they enter the window or are rewritten by SetMapchip.
		bool validMapInfo = ( m_MapInfo == null );

		m_MapInfo = mapInfo;

		// データエリアの範囲内判定
		if( validMapInfo )
		{
			// Uses the window base as it stands, before RequestFieldMap moves it, so the flags
			// match the current position.
			for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
			{
				int col = m_BaseGridCol + colNum;
				for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
				{
					int row = m_BaseGridRow + rowNum;
					FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
					mapchip.infield = IsInField( col, row );
				}
			}
		}
	}

	private void UpdateMapchipBaseGrid( int newBaseGridCol, int newBaseGridRow )
	{
		// Slides the window by reusing chip contents: columns that stay in view are copied from
		// their source column, and columns entering view are reinitialized with only an infield
		// flag. Example: moving the base from 0 to 5 copies local columns 5 to 188 into 0 to 183
		// and reinitializes 184 to 188. A shift of 189 or more reinitializes every column.
		int diffCol = newBaseGridCol - m_BaseGridCol;
		if( diffCol > 0 )
		{
			// Moving right, columns are processed left to right, so each source column is read
			// before a later iteration overwrites it.
			for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
			{
				int newCol = newBaseGridCol + colNum;
				if( colNum+diffCol < c_DataAreaColNum )  // コピー
				{
					for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
					{
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						FieldDef.Mapchip mapchip_src = m_MapchipTable[ (colNum+diffCol) + rowNum * c_DataAreaColNum ];
						mapchip.Copy( mapchip_src );
					}
				}
				else  // 作成
				{
					for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
					{
						// Rows here still use the old row base; the row pass below applies the
						// vertical shift, which brings these chips to the right rows.
						int newRow = m_BaseGridRow + rowNum;
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						mapchip.initialize( IsInField( newCol, newRow ) );
					}
				}
			}
		}
		else if( diffCol < 0 )
		{
			// Moving left, columns are processed right to left for the same reason: source column
			// colNum + diffCol lies to the left and must be read before it is overwritten.
			for( int colNum=c_DataAreaColNum-1; colNum>=0; colNum-- )
			{
				int newCol = newBaseGridCol + colNum;
				if( colNum+diffCol >= 0 )  // コピー
				{
					for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
					{
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						FieldDef.Mapchip mapchip_src = m_MapchipTable[ (colNum+diffCol) + rowNum * c_DataAreaColNum ];
						mapchip.Copy( mapchip_src );
					}
				}
				else  // 作成
				{
					for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
					{
						int newRow = m_BaseGridRow + rowNum;
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						mapchip.initialize( IsInField( newCol, newRow ) );
					}
				}
			}
		}

		int diffRow = newBaseGridRow - m_BaseGridRow;
		// The vertical pass mirrors the horizontal one on rows and uses the new column base for
		// chips that enter view.
		if( diffRow > 0 )
		{
			for( int rowNum=0; rowNum<c_DataAreaRowNum; rowNum++ )
			{
				int newRow = newBaseGridRow + rowNum;
				if( rowNum+diffRow < c_DataAreaRowNum )  // コピー
				{
					for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
					{
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						FieldDef.Mapchip mapchip_src = m_MapchipTable[ colNum + (rowNum+diffRow) * c_DataAreaColNum ];
						mapchip.Copy( mapchip_src );
					}
				}
				else  // 作成
				{
					for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
					{
						int newCol = newBaseGridCol + colNum;
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						mapchip.initialize( IsInField( newCol, newRow ) );
					}
				}
			}
		}
		else if( diffRow < 0 )
		{
			// Moving up, rows are processed bottom to top so each source row is read before it is
			// overwritten.
			for( int rowNum=c_DataAreaRowNum-1; rowNum>=0; rowNum-- )
			{
				int newRow = newBaseGridRow + rowNum;
				if( rowNum+diffRow >= 0 )  // コピー
				{
					for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
					{
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						FieldDef.Mapchip mapchip_src = m_MapchipTable[ colNum + (rowNum+diffRow) * c_DataAreaColNum ];
						mapchip.Copy( mapchip_src );
					}
				}
				else  // 作成
				{
					for( int colNum=0; colNum<c_DataAreaColNum; colNum++ )
					{
						int newCol = newBaseGridCol + colNum;
						FieldDef.Mapchip mapchip = m_MapchipTable[ colNum + rowNum * c_DataAreaColNum ];
						mapchip.initialize( IsInField( newCol, newRow ) );
					}
				}
			}
		}
		// The base is stored only after both passes, because each pass computes its shift from the
		// old base.
		m_BaseGridCol = newBaseGridCol;
		m_BaseGridRow = newBaseGridRow;
	}

	/// <summary>
	/// マップチップのセット
	/// </summary>
	private Dictionary< int, int > SetMapchip( SSvFieldMapBaseInfoArray field_base, SSvFieldMapOccupyInfo[] field_data, SSvFieldMapGroupInfo[] field_group )
	{
		// The returned dictionary holds, with value 1, the field ID of every chip rewritten from
		// field_base. Both point lists are rebuilt from scratch, and data whose grid falls outside
		// the window is skipped.
		Dictionary< int, int > updateGridList = new Dictionary<int, int>();

		// 破壊済み拠点リスト
		m_DestroyedPointList.Clear();
		// サファイア・キースタワーNPCグリッドリスト
		m_CurrentTowerList.Clear();

		// field_list is indexed [row][column] relative to the offsets: with offset (−5, 3),
		// element [0][2] is grid (−3, 3).
		int offset_col = field_base.offset_x;
		int offset_row = field_base.offset_y;
		if( field_base.field_list != null )
		{
			for( int num_row=0; num_row<field_base.field_list.Length; num_row++ )
			{
				int row = offset_row+num_row;
				for( int num_col=0; num_col<field_base.field_list[num_row].Length; num_col++ )
				{
					int col = offset_col+num_col;
				
					if( col >= m_BaseGridCol && col < m_BaseGridCol+c_DataAreaColNum ) 
					{
						if( row >= m_BaseGridRow && row < m_BaseGridRow+c_DataAreaRowNum ) 
						{
							int _col = col - m_BaseGridCol;
							int _row = row - m_BaseGridRow;
							FieldDef.Mapchip mapchip = m_MapchipTable[_col+_row*c_DataAreaColNum];
							SSvFieldMapBaseInfo basedata = field_base.field_list[num_row][num_col];
							
							// Each base entry reinitializes its chip before the base fields are
							// set; the occupancy loop below then writes owner, nation, state and
							// name.
							mapchip.initialize( IsInField( col, row ) );
							mapchip.type            = basedata.type;
							mapchip.level           = basedata.lev;
							mapchip.groundviewType  = basedata.value;
							mapchip.fieldDetailType = basedata.fieldname_type;

							updateGridList[ FieldUtil.ColRow2FieldID( col, row ) ] = 1;
						}
					}
				}
			}
		}

		// All fleet caches are cleared here and rebuilt from occupancy data, which is why
		// SetOwnField and the fleet-task updates must run afterwards.
		m_AreaFleetList.Clear();
		m_FleetDictByFieldID.Clear();
		m_OwnFleetList.Clear();
		m_TeamFleetList.Clear();
		foreach( SSvFieldMapOccupyInfo fdata in field_data )
		{
			int fieldID = fdata.id;
			int col = FieldUtil.FieldID2Col( fieldID );
			int row = FieldUtil.FieldID2Row( fieldID );

			if( col >= m_BaseGridCol && col < m_BaseGridCol+c_DataAreaColNum ) 
			{
				if( row >= m_BaseGridRow && row < m_BaseGridRow+c_DataAreaRowNum ) 
				{
					int _col = col - m_BaseGridCol;
					int _row = row - m_BaseGridRow;
					FieldDef.Mapchip mapchip = m_MapchipTable[_col+_row*c_DataAreaColNum];

					// With a siege user present, the chip is attributed to that user and the
					// alliance comes from the user table, 0 if the user is unknown; the nation
					// stays the field's own.
					if( fdata.tower_siege_user == 0 )
					{
						mapchip.ownerID = fdata.user_id;
						mapchip.allianceID = fdata.alliance_id;
					}
					else
					{
						mapchip.ownerID = fdata.tower_siege_user;
						FieldDef.User owner = this.getUserByUserID( fdata.tower_siege_user );
						mapchip.allianceID = ( owner != null ) ? owner.allianceID : 0;
					}
					mapchip.nationID = fdata.nation_id;
					mapchip.state = fdata.state;
					mapchip.fortLevel = fdata.fort_lev;
					mapchip.destroyState = fdata.flag_destroy;
					mapchip.customName = fdata.input_name;
		
					if( fdata.commander_id != 0 )
					{
						// A nonzero commander_id puts a fleet on the chip. Its kind comes from the
						// chip occupancy just set. Only fleets with state 2 count as present and
						// enter the own or team list, with own taking precedence.
						FieldDef.Fleet fleet = new FieldDef.Fleet();
						fleet.grid.col = col;
						fleet.grid.row = row;
						fleet.tgtGrid.invalidate();
						fleet.ownerID = fdata.user_id;
						fleet.nationID = fdata.nation_id;
						fleet.userKind = getMapchipOccupyState_Core( mapchip );
						fleet.type = fdata.commander_id;
						fleet.name = getFleetName_Core( mapchip, fleet.type );
						fleet.HP = fdata.hp;
						fleet.HPmax = fdata.hp_max;
						fleet.existNow = fdata.state == 2;

						m_AreaFleetList.Add(fleet);

						if( !m_FleetDictByFieldID.ContainsKey( fieldID ) )
						{
							m_FleetDictByFieldID[fieldID] = new List<FieldDef.Fleet>();
						}
						m_FleetDictByFieldID[fieldID].Add(fleet);

						if( fleet.existNow )
						{
							if( this.IsOwnFleet( fleet ) )
							{
								m_OwnFleetList.Add( fleet );
							}
							else if( this.IsTeamFleet( fleet ) )
							{
								m_TeamFleetList.Add( fleet );
							}
						}
					}
				}
			}
		}

		// Dictionary.Add throws if a child ID appears in more than one group entry.
		m_ParentFieldIDDictByFieldID.Clear();
		foreach( SSvFieldMapGroupInfo group in field_group)
		{
			foreach (int childId in group.child_id_list)
			{
				m_ParentFieldIDDictByFieldID.Add(childId, group.parent_id);
			}
		}

		// Scans the whole table, not only the chips updated above, so chips kept from earlier
		// loads also feed the destroyed and tower lists.
		for (int num = 0; num < m_MapchipTable.Length; ++num)
		{
			FieldDef.Mapchip mapchipTmp = m_MapchipTable[num];

			if (mapchipTmp != null )
			{
				bool flag = false;
				switch (mapchipTmp.type)
				{
					case 4:  // craftbase
					case 6:  // base
					case 7:  // military_base
					case 8:  // altar
						flag = true;
						break;
					case 5:  // time_holding_facility
						if( mapchipTmp.state == 3 )
						{
							flag = true;
						}
						break;
					default:
						break;
				}

				if( flag )
				{
					if( mapchipTmp.destroyState == 1 )
					{
						// The flat index is turned back into a local row and column, then offset
						// by the base. Index 400 gives row 2 and column 22, so the grid is (22 +
						// base col, 2 + base row).
						int		row		= num/c_DataAreaColNum;		// 整数除算
						int		col		= num - (row*c_DataAreaColNum);	// 残りはcolumnなので
						int		_col	= col + m_BaseGridCol;
						int		_row	= row + m_BaseGridRow;

						m_DestroyedPointList.Add(new FieldDef.Grid(_col, _row));
					}
				}

				// サファイア・キースタワーのデータは数が少ないので（世界で32個）、特定のデータの時だけどんどん足していく
				switch (mapchipTmp.type)
				{
					// Types 6 to 9 that are not destroyed are listed as current towers,
					// independently of the destroyed-point check above.
					case 6:  // military_base
					case 7:  // base
					case 8:  // altar
					case 9:  // headquarters
						if (mapchipTmp.destroyState != 1)
						{
							int		row		= num/c_DataAreaColNum;		// 整数除算
							int		col		= num - (row*c_DataAreaColNum);			// 残りはcolumnなので
							int		_col	= col + m_BaseGridCol;
							int		_row	= row + m_BaseGridRow;

							m_CurrentTowerList.Add(new FieldDef.Grid(_col, _row));
						}
						break;
					default:
						break;
				}

				// For type 5 chips with one of the listed ground view types, the level is copied
				// from the parent field's chip. getParentFieldID returns 0 when no parent is
				// registered, and the lookup then reads the chip for field ID 0.
				if( mapchipTmp.type == 5 )  // time_holding_facility
				{
					switch (mapchipTmp.groundviewType)
					{
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
						case 20:
						case 21:
						case 34:
						case 35:
						case 36:
						case 37:
						case 38:
						case 39:
						case 40:
						case 41:
						case 42:
						case 53:
						case 54:
						case 55:
						case 56:
						case 57:
						case 58:
						case 59:
						case 60:
						case 61:
						case 71:
						case 72:
						case 73:
						case 74:
						case 75:
						case 76:
						case 77:
						case 78:
						case 79:
						case 93:
						case 94:
						case 95:
						case 96:
						case 97:
						case 98:
						case 99:
						case 100:
						case 101:
							FieldDef.Grid parentGrid = new FieldDef.Grid();
							int		row			= num/c_DataAreaColNum;		// 整数除算
							int		col			= num - (row*c_DataAreaColNum);	// 残りはcolumnなので
							int		parentCol	= col + m_BaseGridCol;
							int		parentRow	= row + m_BaseGridRow;

							parentGrid.FieldID = getParentFieldID(new FieldDef.Grid(parentCol, parentRow));
							FieldDef.Mapchip parentMapchip = getMapchip(parentGrid);

							if (parentMapchip != null)
							{
								mapchipTmp.level = parentMapchip.level;
							}

							break;
					}
				}
			}
		}

		return updateGridList;
	}

	/// <summary>
	/// 館フィールド情報をセット
	/// </summary>
	private void SetOwnField( SSvFieldMapOwnFieldInfo[] ownFieldList )
	{
		// Replaces the owned-field list. For each field the custom name is written to its chip
		// unless getMapchip returned a dummy, so the shared dummies never take a name.
		m_OwnFieldList.Clear();

		foreach( SSvFieldMapOwnFieldInfo ownField in ownFieldList )
		{
			FieldDef.OwnFieldDetail ownFieldInfo = new FieldDef.OwnFieldDetail();
			ownFieldInfo.grid.FieldID = ownField.field_id;
			ownFieldInfo.name = ownField.field_name;
			ownFieldInfo.type = ownField.type;
			ownFieldInfo.state = ownField.state;
			FieldDef.Mapchip mapchip = getMapchip (ownFieldInfo.grid);
			if (mapchip != null && !mapchip.dummy)
			{
				mapchip.customName = ownFieldInfo.name;
			}

			// If the field has a commander but SetMapchip registered no fleet there, an own fleet
			// is created from the owned-field data; if fleets exist, only their names are
			// refreshed so the new custom name shows.
			if( ownField.commander_id != 0 )
			{
				List<FieldDef.Fleet> fleetList = getFleetListByFieldGrid( ownFieldInfo.grid );
				if( fleetList == null || fleetList.Count == 0 )
				{
					FieldDef.Fleet fleet = new FieldDef.Fleet();
					fleet.grid.FieldID = ownField.field_id;
					fleet.tgtGrid.invalidate();
					fleet.ownerID = PlayerContext.userID;
					fleet.nationID = PlayerContext.nationID;
					fleet.userKind = FieldDef.TERRITORY_KIND.MINE;
					fleet.type = ownField.commander_id;
					fleet.HP = ownField.hp;
					fleet.HPmax = ownField.hp_max;
					fleet.name = getFleetName_Core( mapchip, fleet.type );
					fleet.existNow = ownField.state == 2;

					m_AreaFleetList.Add(fleet);

					if( !m_FleetDictByFieldID.ContainsKey( ownField.field_id ) )
					{
						m_FleetDictByFieldID[ownField.field_id] = new List<FieldDef.Fleet>();
					}
					m_FleetDictByFieldID[ownField.field_id].Add(fleet);

					if( fleet.existNow )
					{
						if( this.IsOwnFleet( fleet ) )
						{
							m_OwnFleetList.Add( fleet );
						}
						else if( this.IsTeamFleet( fleet ) )
						{
							m_TeamFleetList.Add( fleet );
						}
					}
				}
				else
				{
					foreach( FieldDef.Fleet fleet in fleetList )
					{
						fleet.name = getFleetName_Core( mapchip, fleet.type );
					}
				}
			}

			m_OwnFieldList.Add( ownFieldInfo );
		}
	}

	/// <summary>
	/// 艦隊移動情報のセット
	/// </summary>
	private bool UpdateFleetTask( ref List<FieldDef.Fleet> manageFleetList, SSvFieldCommanderTaskInfo[] commanderTaskList, FieldDef.TERRITORY_KIND kind, Func<FieldDef.Fleet, bool> checkFunc, bool isReset = false )
	{
		// First pass: every area fleet of this kind drops its build tasks, and those not present
		// are collected for removal. The placeholders created below all have existNow false and
		// fall in this group.
		bool doneResetFleetList = false;
		List<FieldDef.Fleet> deleteList = new List<FieldDef.Fleet>();
		foreach( FieldDef.Fleet fleetInfo in m_AreaFleetList )
		{
			if( fleetInfo.userKind == kind )
			{
				fleetInfo.ClearBuildTask();
				if( !fleetInfo.existNow )
				{
					deleteList.Add( fleetInfo );
				}
			}
		}
		// Each removed fleet leaves the area list and its field bucket, which is dropped when
		// empty, and it leaves the managed list if checkFunc accepts it.
		foreach( FieldDef.Fleet fleetInfo in deleteList )
		{
			m_AreaFleetList.Remove(fleetInfo);

			if( m_FleetDictByFieldID.ContainsKey(fleetInfo.grid.FieldID) )
			{
				m_FleetDictByFieldID[fleetInfo.grid.FieldID].Remove(fleetInfo);

				if( m_FleetDictByFieldID[fleetInfo.grid.FieldID].Count <= 0 )
				{
					m_FleetDictByFieldID.Remove( fleetInfo.grid.FieldID );
				}
			}

			if( checkFunc( fleetInfo ) )
			{
				manageFleetList.Remove( fleetInfo );
			}
		}

		// With isReset true the minimum found by a previous call is kept; with false it restarts
		// at long.MaxValue.
		if( !isReset )
		{
			m_TransitionCompleteTime = long.MaxValue;
		}

		foreach( SSvFieldCommanderTaskInfo task in commanderTaskList )
		{
			if( task.commander_id != 0 )
			{
				FieldDef.Fleet fleet = null;
				// For a cancelled move, the fleet is looked up at the task's target field and
				// pointed back at its current field; otherwise it is looked up at the current
				// field and pointed at the target.
				bool isMoveCancel = (task.is_move_cancel != 0);

				if( isMoveCancel )
				{
					// Other users' fleets, and lookups at the castle field, match by owner and
					// type, accepting a fleet with no batch yet or the same batch. The player's
					// own fleets elsewhere just take the first fleet at the field.
					if(task.user_id != PlayerContext.userID || task.tgt_field_id == WarInfo.castle_field_id)
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.tgt_field_id );
						if( list != null && list.Count > 0 )
						{
							foreach( FieldDef.Fleet info in list )
							{
								// （別国だと艦隊種別では所属国を取れないケースが発生したため、）各国司令部から同じ所属国で確保　
								if( info.ownerID == task.user_id && info.type == task.commander_id )
								{
									if( info.batchID == 0 || info.batchID == task.batch_id )
									{
										fleet = info;
										break;
									}
								}
							}
						}

						if( fleet == null )
						{
							// No match creates a placeholder with existNow false, so the next
							// update of this kind removes it again; its name comes from
							// getFleetName on the chip at that field.
							fleet = new FieldDef.Fleet();
							fleet.grid.FieldID = task.tgt_field_id;
							fleet.ownerID = task.user_id;
							FieldDef.User user	= this.getUserByUserID( task.user_id );
							fleet.nationID		= ( user != null ) ? user.nationID : 0;
							fleet.userKind = kind;
							fleet.type = task.commander_id;
							fleet.name = getFleetName( fleet.grid, fleet.type );
							fleet.existNow = false;

							m_AreaFleetList.Add(fleet);

							if( !m_FleetDictByFieldID.ContainsKey( fleet.grid.FieldID ) )
							{
								m_FleetDictByFieldID[fleet.grid.FieldID] = new List<FieldDef.Fleet>();
							}
							m_FleetDictByFieldID[fleet.grid.FieldID].Add(fleet);

							if( checkFunc( fleet ) && fleet.existNow )
							{
								manageFleetList.Add( fleet );
							}
						}
					}
					else
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.tgt_field_id );
						if( list != null && list.Count > 0 )
						{
							fleet = list[0];
						}
					}

					// Only the target, batch, cancel flag and end time change on the matched
					// fleet; its position stays.
					if( fleet != null )
					{
						fleet.tgtGrid.FieldID = task.cur_field_id;
						fleet.batchID = task.batch_id;
						fleet.isMoveCancel = isMoveCancel;
						fleet.task_end_tm = task.fin_tm;
					}
				}
				else
				{
					if(task.user_id != PlayerContext.userID || task.cur_field_id == WarInfo.castle_field_id)
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.cur_field_id );
						if( list != null && list.Count > 0 )
						{
							foreach( FieldDef.Fleet info in list )
							{
								if( info.ownerID == task.user_id && info.type == task.commander_id )
								{
									if( info.batchID == 0 || info.batchID == task.batch_id )
									{
										fleet = info;
										break;
									}
								}
							}
						}

						if( fleet == null )
						{
							fleet = new FieldDef.Fleet();
							fleet.grid.FieldID = task.cur_field_id;
							fleet.ownerID = task.user_id;
							FieldDef.User user	= this.getUserByUserID( task.user_id );
							fleet.nationID		= ( user != null ) ? user.nationID : 0;
							fleet.userKind = kind;
							fleet.type = task.commander_id;
							fleet.name = getFleetName( fleet.grid, fleet.type );
							fleet.existNow = false;

							m_AreaFleetList.Add(fleet);

							if( !m_FleetDictByFieldID.ContainsKey( fleet.grid.FieldID ) )
							{
								m_FleetDictByFieldID[fleet.grid.FieldID] = new List<FieldDef.Fleet>();
							}
							m_FleetDictByFieldID[fleet.grid.FieldID].Add(fleet);

							if( checkFunc( fleet ) && fleet.existNow )
							{
								manageFleetList.Add( fleet );
							}
						}
					}
					else
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.cur_field_id );
						if( list != null && list.Count > 0 )
						{
							fleet = list[0];
						}
					}

					if( fleet != null )
					{
						fleet.tgtGrid.FieldID = task.tgt_field_id;
						fleet.batchID = task.batch_id;
						fleet.isMoveCancel = isMoveCancel;
						fleet.task_end_tm = task.fin_tm;
					}
				}
			}

			// Positive finish times lower m_TransitionCompleteTime, and the return value tells
			// whether this call lowered it. Example: after a reset, tasks finishing at 500 and 300
			// leave 300 and return true; tasks with fin_tm 0 return false.
			if( task.fin_tm > 0 && m_TransitionCompleteTime > task.fin_tm )
			{
				m_TransitionCompleteTime = task.fin_tm;
				doneResetFleetList = true;
			}
		}

		return( doneResetFleetList );
	}

	/// <summary>
	/// エリアの艦隊移動情報のセット
	/// </summary>
	private void UpdateAreaFleetTask( SSvFieldCommanderTaskInfo[] commanderTaskList )
	{
		// Same matching as UpdateFleetTask, but without removing stale fleets or resetting the
		// finish time. New placeholders take their kind from the chip occupancy and, for an
		// unoccupied chip, from the owner's relation to the player.
		foreach( SSvFieldCommanderTaskInfo task in commanderTaskList )
		{
			if( task.commander_id != 0 )
			{
				FieldDef.Fleet fleet = null;
				bool isMoveCancel = (task.is_move_cancel != 0);
				if( isMoveCancel )
				{
					if(task.user_id != PlayerContext.userID || task.tgt_field_id == WarInfo.castle_field_id)
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.tgt_field_id );
						if( list != null && list.Count > 0 )
						{
							foreach( FieldDef.Fleet info in list )
							{
								// （別国だと艦隊種別では所属国を取れないケースが発生したため、）各国司令部から同じ所属国で確保　
								if( info.ownerID == task.user_id && info.type == task.commander_id )
								{
									if( info.batchID == 0 || info.batchID == task.batch_id )
									{
										fleet = info;
										break;
									}
								}
							}
						}

						if( fleet == null )
						{
							fleet = new FieldDef.Fleet();
							fleet.grid.FieldID = task.tgt_field_id;
							fleet.ownerID = task.user_id;
							FieldDef.User user	= this.getUserByUserID( task.user_id );
							fleet.nationID		= ( user != null ) ? user.nationID : 0;
							fleet.userKind = this.getMapchipOccupyState( fleet.grid );
							if( fleet.userKind == FieldDef.TERRITORY_KIND.NONE )
							{
								fleet.userKind = this.getOwnerState( task.user_id );
							}
							fleet.type = task.commander_id;
							fleet.name = getFleetName( fleet.grid, fleet.type );
							fleet.existNow = false;

							m_AreaFleetList.Add(fleet);

							if( !m_FleetDictByFieldID.ContainsKey( fleet.grid.FieldID ) )
							{
								m_FleetDictByFieldID[fleet.grid.FieldID] = new List<FieldDef.Fleet>();
							}
							m_FleetDictByFieldID[fleet.grid.FieldID].Add(fleet);

							if( fleet.existNow )
							{
								if( this.IsOwnFleet( fleet ) )
								{
									m_OwnFleetList.Add( fleet );
								}
								else if( this.IsTeamFleet( fleet ) )
								{
									m_TeamFleetList.Add( fleet );
								}
							}
						}
					}
					else
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.tgt_field_id );
						if( list != null && list.Count > 0 )
						{
							fleet = list[0];
						}
					}

					if( fleet != null )
					{
						fleet.tgtGrid.FieldID = task.cur_field_id;
						fleet.batchID = task.batch_id;
						fleet.isMoveCancel = isMoveCancel;
						fleet.task_end_tm = task.fin_tm;
					}
				}
				else
				{
					if(task.user_id != PlayerContext.userID || task.cur_field_id == WarInfo.castle_field_id)
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.cur_field_id );
						if( list != null && list.Count > 0 )
						{
							foreach( FieldDef.Fleet info in list )
							{
								if( info.ownerID == task.user_id && info.type == task.commander_id )
								{
									if( info.batchID == 0 || info.batchID == task.batch_id )
									{
										fleet = info;
										break;
									}
								}
							}
						}

						if( fleet == null )
						{
							fleet = new FieldDef.Fleet();
							fleet.grid.FieldID = task.cur_field_id;
							fleet.ownerID = task.user_id;
							FieldDef.User user	= this.getUserByUserID( task.user_id );
							fleet.nationID		= ( user != null ) ? user.nationID : 0;
							fleet.userKind = this.getMapchipOccupyState( fleet.grid );
							if( fleet.userKind == FieldDef.TERRITORY_KIND.NONE )
							{
								fleet.userKind = this.getOwnerState( task.user_id );
							}
							fleet.type = task.commander_id;
							fleet.name = getFleetName( fleet.grid, fleet.type );
							fleet.existNow = false;

							m_AreaFleetList.Add(fleet);

							if( !m_FleetDictByFieldID.ContainsKey( fleet.grid.FieldID ) )
							{
								m_FleetDictByFieldID[fleet.grid.FieldID] = new List<FieldDef.Fleet>();
							}
							m_FleetDictByFieldID[fleet.grid.FieldID].Add(fleet);

							if( fleet.existNow )
							{
								if( this.IsOwnFleet( fleet ) )
								{
									m_OwnFleetList.Add( fleet );
								}
								else if( this.IsTeamFleet( fleet ) )
								{
									m_TeamFleetList.Add( fleet );
								}
							}
						}
					}
					else
					{
						List<FieldDef.Fleet> list = getFleetListByFieldID( task.cur_field_id );
						if( list != null && list.Count > 0 )
						{
							fleet = list[0];
						}
					}

					if( fleet != null )
					{
						fleet.tgtGrid.FieldID = task.tgt_field_id;
						fleet.batchID = task.batch_id;
						fleet.isMoveCancel = isMoveCancel;
						fleet.task_end_tm = task.fin_tm;
					}
				}
			}

			// Lowers the shared finish time without reporting it, so it must run after the own and
			// team passes that reset it.
			if( task.fin_tm > 0 && m_TransitionCompleteTime > task.fin_tm )
			{
				m_TransitionCompleteTime = task.fin_tm;
			}
		}
	}

	/// <summary>
	/// 発見情報のセット
	/// </summary>
	private void SetDiscoveryInfo( SSvFieldMapRuinInfo[] ruinList, SSvFieldMapContainerInfo[] containerList, SSvFieldMapNPCPilotInfo[] pilotList, Dictionary< int, int > updateGridList )
	{
		// With a grid set, only discoveries on those fields are removed, because a refreshed chip
		// needs fresh data; with null, every cached discovery is cleared.
		if( updateGridList != null )
		{
			int fieldID;
			foreach (int check_key in updateGridList.Keys) // 変更された箇所は最新情報を取らないと正確な表示が出来ないので全クリア
			{
				fieldID = check_key;
				m_DiscoveryInfoList.RemoveAll(
					delegate( FieldDef.DiscoveryInfo d )
					{
						return( d.grid.FieldID == fieldID );
					}
				);
				m_DiscoveryInfoDictByFieldID.Remove( fieldID );
			}
		}
		else
		{
			m_DiscoveryInfoList.Clear();
			m_DiscoveryInfoDictByFieldID.Clear();
		}

		if( ruinList != null )
		{
			foreach( SSvFieldMapRuinInfo ruinInfo in ruinList )
			{
				FieldDef.DiscoveryInfo discoveryInfo = new FieldDef.DiscoveryInfo();
				discoveryInfo.grid.FieldID = ruinInfo.field_id;
				// A ruin with flag_hint 0 is stored as a container-type entry; any other hint
				// value makes it an NPC entry, and the raw value is kept as hintType.
				discoveryInfo.type = ruinInfo.flag_hint == 0 ? FieldDef.DiscoveryInfo.TYPE.CONTAINER : FieldDef.DiscoveryInfo.TYPE.NPC;
				discoveryInfo.hintType = ruinInfo.flag_hint;
				discoveryInfo.uniqueID = ruinInfo.uniq_id;
				discoveryInfo.leaderPilotID = ruinInfo.ace_pilot_id;
				discoveryInfo.limitTm = ruinInfo.limit_tm;
				m_DiscoveryInfoList.Add( discoveryInfo );

				if( !m_DiscoveryInfoDictByFieldID.ContainsKey( discoveryInfo.grid.FieldID ) )
				{
					m_DiscoveryInfoDictByFieldID[discoveryInfo.grid.FieldID] = new List<FieldDef.DiscoveryInfo>();
				}
				m_DiscoveryInfoDictByFieldID[discoveryInfo.grid.FieldID].Add(discoveryInfo);
			}
		}

		if( containerList != null )
		{
			foreach( SSvFieldMapContainerInfo containerInfo in containerList )
			{
				FieldDef.DiscoveryInfo discoveryInfo = new FieldDef.DiscoveryInfo();
				discoveryInfo.grid.FieldID = containerInfo.field_id;
				discoveryInfo.type = FieldDef.DiscoveryInfo.TYPE.CONTAINER;
				discoveryInfo.uniqueID = containerInfo.uniq_id;
				discoveryInfo.containerType = containerInfo.container_type;
				discoveryInfo.limitTm = containerInfo.limit_tm;
				m_DiscoveryInfoList.Add( discoveryInfo );

				if( !m_DiscoveryInfoDictByFieldID.ContainsKey( discoveryInfo.grid.FieldID ) )
				{
					m_DiscoveryInfoDictByFieldID[discoveryInfo.grid.FieldID] = new List<FieldDef.DiscoveryInfo>();
				}
				m_DiscoveryInfoDictByFieldID[discoveryInfo.grid.FieldID].Add(discoveryInfo);
			}
		}

		// The pilot list is replaced only when one is supplied; the field-map loads pass null and
		// keep it.
		if( pilotList != null )
		{
			m_NewNPCPilotList.Clear();
			foreach( SSvFieldMapNPCPilotInfo pilotInfo in pilotList )
			{
				m_NewNPCPilotList.Add( pilotInfo );
			}
		}
	}

	/// <summary>
	/// 発見情報の削除
	/// </summary>
	/// <param name="uniqID">ユニークID</param>
	private void DeleteDiscoveryInfo( long uniqID )
	{
		// Finds the first entry with this unique ID and removes it from both caches; the field's
		// list may be left empty in the dictionary.
		FieldDef.DiscoveryInfo discoveryInfo = m_DiscoveryInfoList.Find( delegate( FieldDef.DiscoveryInfo d ) {
				return( d.uniqueID == uniqID );
			}
		);
		
		if (discoveryInfo != null)
		{
			m_DiscoveryInfoList.Remove(discoveryInfo);

			if (m_DiscoveryInfoDictByFieldID.ContainsKey(discoveryInfo.grid.FieldID))
			{
				m_DiscoveryInfoDictByFieldID[discoveryInfo.grid.FieldID].Remove(discoveryInfo);
			}
		}
	}

	/// <summary>
	/// NPCの詳細情報のセット
	/// </summary>
	private void SetNPCDetail(SSvNPCDetail[] detailList)
	{
		// Clears first, so null empties the list.
		m_NPCDetailList.Clear();

		if (detailList != null)
		{
			foreach (SSvNPCDetail detail in detailList)
			{
				FieldDef.NPCDetail npcDetail = new FieldDef.NPCDetail();
				npcDetail.grid.FieldID = detail.field_id;
				npcDetail.uniqueID = detail.uniq_id;
				npcDetail.grade = detail.grade;
				npcDetail.eventID = detail.event_id;
				npcDetail.curHP = detail.unit_hp_now;
				npcDetail.maxHP = detail.unit_hp_max;
				npcDetail.leaderPilotID = detail.ace_pilot_id;
				npcDetail.leaderMSID = detail.ace_ride_monster_id;
				npcDetail.leaderPilotLv = detail.ace_pilot_lv;
				npcDetail.limitTm = detail.limit_tm;
				npcDetail.findTm = detail.find_tm;
				npcDetail.findUserName = detail.find_user_name;
				npcDetail.publicType = detail.public_type;

				if (detail.join_list != null)
				{
					// Attack users are copied in join_list order into an array of the same length.
					npcDetail.attackUsers = new FieldDef.NPCAttackUser[detail.join_list.Length];

					int num = 0;
					foreach (SSvNPCJoinInfo join in detail.join_list)
					{
						FieldDef.NPCAttackUser npcAttackUser = new FieldDef.NPCAttackUser();
						SSvNPCJoinInfo joinInfo = detail.join_list[num];
						npcAttackUser.rank = joinInfo.rank;
						npcAttackUser.playerID = joinInfo.player_id;
						npcAttackUser.playerName = joinInfo.player_name;
						npcAttackUser.playerIconID = joinInfo.player_icon;
						npcAttackUser.damage = joinInfo.total_damage;
						npcDetail.attackUsers[num] = npcAttackUser;
						num++;
					}
				}

				m_NPCDetailList.Add(npcDetail);
			}
		}
	}

	/// <summary>
	/// 支援表示の変更
	/// </summary>
	/// <param name="uniqueID">ユニークID</param>
	/// <param name="publicType">支援タイプ</param>
	private void ModifyNPCDetailPublicType(long uniqueID, int publicType)
	{
		// An ID not in the current detail list leaves everything unchanged.
		FieldDef.NPCDetail npcDetail = this.getNPCDetailByUniqueID(uniqueID);

		if (npcDetail != null)
		{
			npcDetail.publicType = publicType;
		}
	}

	/// <summary>
	/// 確認済みエースＮＰＣ情報を返す
	/// </summary>
	/// <returns>確認済みエースＮＰＣ情報リスト</returns>
	public List<FieldDef.NPCDetail> getNPCDetailList()
	{
		return m_NPCDetailList;
	}

	public FieldDef.NPCDetail getNPCDetailByUniqueID( long uniqueID )
	{
		// Returns null when no detail has the ID.
		return m_NPCDetailList.Find(
			delegate( FieldDef.NPCDetail t ) {
				return( t.uniqueID == uniqueID );
			}
		);
	}

	public List<FieldDef.NPCDetail> getNPCDetailByFieldGrid( FieldDef.Grid grid )
	{
		// Matches with the Grid == operator against the given grid and returns a new list.
		return m_NPCDetailList.FindAll(
			delegate( FieldDef.NPCDetail t ) {
				return( t.grid == grid );
			}
		);
	}

	/// <summary>
	/// 確認済みエースＮＰＣ一覧のページ情報を返す
	/// </summary>
	public int getNPCDetailCurrPage()
	{
		return m_NPCDetailCurrPage;
	}

	public int getNPCDetailMaxPage()
	{
		return m_NPCDetailMaxPage;
	}

	/// <summary>
	/// 戦闘情報のセット
	/// </summary>
	private void SetBattleReports(SSvFieldReportInfo[] reports)
	{
		// Every report is tagged MINE and grouped by its field.
		m_BattleReportByFieldID.Clear();

		if (reports != null)
		{
			foreach (SSvFieldReportInfo report in reports)
			{
				FieldDef.BattleReport battleReport = new FieldDef.BattleReport();
				battleReport.grid.FieldID = report.field_id;
				battleReport.userKind = FieldDef.TERRITORY_KIND.MINE;
				battleReport.reportId = report.report_id;
				battleReport.type = report.type;
				battleReport.filter = report.filter;
				// A count of 0 or less is stored as 1.
				battleReport.battleNum = report.num > 0 ? report.num : 1;

				if (!m_BattleReportByFieldID.ContainsKey(battleReport.grid.FieldID))
				{
					m_BattleReportByFieldID[battleReport.grid.FieldID] = new List<FieldDef.BattleReport>();
				}
				m_BattleReportByFieldID[battleReport.grid.FieldID].Add(battleReport);
			}
		}
	}

	/// <summary>
	/// ユニット移動情報のセット
	/// </summary>
	private void SetUnitTask( ref List<FieldDef.UnitMovement> movementList, SSvFieldMapUnitTask[] taskList, FieldDef.TERRITORY_KIND kind )
	{
		// Clears the target list and rebuilds it. m_UnitMoveCompleteTime is only lowered here,
		// never reset, so callers set it to long.MaxValue first. Example: arrivals 0, 900 and 450
		// after a reset leave 450, since 0 is ignored.
		movementList.Clear();

		if( taskList != null )
		{
			foreach( SSvFieldMapUnitTask task in taskList )
			{
				FieldDef.UnitMovement movementInfo = new FieldDef.UnitMovement();
				movementInfo.batchID = task.batch_id;
				movementInfo.gridFrom.FieldID = task.cur_field_id;
				movementInfo.gridTo.FieldID = task.tgt_field_id;
				movementInfo.arriveTm = task.fin_tm;
				movementInfo.fleetUniqueID = task.uniq_id_commander;
				movementInfo.unitIndex = task.unit_idx;
				movementInfo.unitName = task.unit_name;
				movementInfo.marchType = task.type;
				// The user comes from m_UserDict and is null when the task's user is not listed.
				movementInfo.user = this.getUserByUserID( task.user_id );
				movementInfo.userKind = kind;

				movementList.Add(movementInfo);

				if (movementInfo.arriveTm > 0L && m_UnitMoveCompleteTime > movementInfo.arriveTm)
				{
					m_UnitMoveCompleteTime = movementInfo.arriveTm;
				}
			}
		}
	}

	private void BuildUnitTaskMap()
	{
		// Groups own, team and enemy movements by destination field; the buckets share the
		// movement objects with the source lists.
		m_FieldUnitMovementsSortie.Clear();

		if( m_OwnUnitMovementsSortie != null )
		{
			foreach (FieldDef.UnitMovement movementInfo in m_OwnUnitMovementsSortie)
			{
				if( !m_FieldUnitMovementsSortie.ContainsKey( movementInfo.gridTo.FieldID ) )
				{
					m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID] = new List<FieldDef.UnitMovement>();
				}
				m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID].Add(movementInfo);
			}
		}

		if( m_TeamUnitMovementsSortie != null )
		{
			foreach (FieldDef.UnitMovement movementInfo in m_TeamUnitMovementsSortie)
			{
				if( !m_FieldUnitMovementsSortie.ContainsKey( movementInfo.gridTo.FieldID ) )
				{
					m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID] = new List<FieldDef.UnitMovement>();
				}
				m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID].Add(movementInfo);
			}
		}

		if( m_EnemyAttackMovements != null )
		{
			foreach (FieldDef.UnitMovement movementInfo in m_EnemyAttackMovements)
			{
				if( !m_FieldUnitMovementsSortie.ContainsKey( movementInfo.gridTo.FieldID ) )
				{
					m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID] = new List<FieldDef.UnitMovement>();
				}
				m_FieldUnitMovementsSortie[movementInfo.gridTo.FieldID].Add(movementInfo);
			}
		}

		foreach( int fieldID in m_FieldUnitMovementsSortie.Keys )
		{
			// Each bucket is sorted by arrival time, earliest first; on equal times a movement
			// with marchType 3 comes before the others. Example: arrivals 200, 100 and 100, the
			// second of which is marchType 3, sort as that type-3 movement, the other 100, then
			// 200.
			m_FieldUnitMovementsSortie[fieldID].Sort(
				delegate( FieldDef.UnitMovement a, FieldDef.UnitMovement b )
				{
					if( a.arriveTm != b.arriveTm )
					{
						return (int)(a.arriveTm-b.arriveTm);
					}
					if( (int)a.marchType == 3
					&&  (int)b.marchType != 3 )
					{
						return -1;
					}
					else if( (int)a.marchType != 3
					&&       (int)b.marchType == 3 )
					{
						return 1;
					}
					return 0;
				}
			);
		}
	}

	/// <summary>
	/// ユニット移動情報に合わせてユニットの状態を更新
	/// </summary>
	private void UpdateSortieListByUnitTask()
	{
		// Sortie, return and assist movements give view states 5, 6 and 7. A unit with no own
		// movement, or with another march type, is set to 0.
		foreach( FieldDef.Unit unit in m_SortieUnitList )
		{
			FieldDef.Unit unit_ = unit;
			FieldDef.UnitMovement info = m_OwnUnitMovementsSortie.Find( delegate( FieldDef.UnitMovement t ) {
					return t.unitIndex == unit_.index;
				}
			);
			if( info != null )
			{
				switch( info.marchType )
				{
				case FieldDef.UnitMovement.MARCH_TYPE.SORTIE:  unit.view_state = 5;  break;
				case FieldDef.UnitMovement.MARCH_TYPE.RETURN:  unit.view_state = 6;  break;
				case FieldDef.UnitMovement.MARCH_TYPE.ASSIST:  unit.view_state = 7;  break;
				default:                                       unit.view_state = 0;  break;
				}
			}
			else
			{
				unit.view_state = 0;
			}
		}

		// Predictions also follow reinforcements: a prediction with no movement but a
		// reinforcement entry gets state 7 and the reinforcement's grids.
		foreach( FieldDef.UnitMovePrediction predict in m_UnitMovePredictionList )
		{
			FieldDef.UnitMovePrediction predict_ = predict;
			FieldDef.UnitMovement unitmove = m_OwnUnitMovementsSortie.Find( delegate( FieldDef.UnitMovement t ) {
				return t.unitIndex == predict_.unit.index;
			} );
			FieldDef.UnitReinforcement unitreinforce = m_OwnUnitReinforcements.Find( delegate( FieldDef.UnitReinforcement t ) {
				return t.unitIndex == predict_.unit.index;
			} );
			if( unitmove != null )
			{
				switch( unitmove.marchType )
				{
				case FieldDef.UnitMovement.MARCH_TYPE.SORTIE:  predict.unit.view_state = 5;  break;
				case FieldDef.UnitMovement.MARCH_TYPE.RETURN:  predict.unit.view_state = 6;  break;
				case FieldDef.UnitMovement.MARCH_TYPE.ASSIST:  predict.unit.view_state = 7;  break;
				default:                                       predict.unit.view_state = 0;  break;
				}
				// When the source differs, the prediction moves from its old bucket in
				// m_UnitMovePredictionByFieldID to the new source field's bucket, which is created
				// if missing, before its grids are overwritten.
				if( predict.gridFrom != unitmove.gridFrom )
				{
					// 設定されているグリッドが違う場合は戻しておく
					m_UnitMovePredictionByFieldID[predict.gridFrom.FieldID].Remove( predict );
					if( !m_UnitMovePredictionByFieldID.ContainsKey( unitmove.gridFrom.FieldID ) )
					{
						m_UnitMovePredictionByFieldID[unitmove.gridFrom.FieldID] = new List<FieldDef.UnitMovePrediction>();
					}
					m_UnitMovePredictionByFieldID[unitmove.gridFrom.FieldID].Add( predict );
				}
				predict.gridFrom.FieldID = unitmove.gridFrom.FieldID;
				predict.gridTo.FieldID = unitmove.gridTo.FieldID;
			}
			else if( unitreinforce != null )
			{
				predict.unit.view_state = 7;
				if( predict.gridFrom != unitreinforce.gridFrom )
				{
					// 設定されているグリッドが違う場合は戻しておく
					m_UnitMovePredictionByFieldID[predict.gridFrom.FieldID].Remove( predict );
					if( !m_UnitMovePredictionByFieldID.ContainsKey( unitreinforce.gridFrom.FieldID ) )
					{
						m_UnitMovePredictionByFieldID[unitreinforce.gridFrom.FieldID] = new List<FieldDef.UnitMovePrediction>();
					}
					m_UnitMovePredictionByFieldID[unitreinforce.gridFrom.FieldID].Add( predict );
				}
				predict.gridFrom.FieldID = unitreinforce.gridFrom.FieldID;
				predict.gridTo.FieldID = unitreinforce.gridTo.FieldID;
			}
			else
			{
				predict.unit.view_state = 0;
			}
			// state mirrors the unit's view state so getUnitAvaiableState can read it from the
			// prediction.
			predict.state = predict.unit.view_state;
		}
	}

	/// <summary>
	/// ユニット増援情報のセット
	/// </summary>
	private void SetUnitReinforcements( ref List<FieldDef.UnitReinforcement> reinforceList, SSvFieldReinforceInfo[] taskList )
	{
		// Clears and rebuilds the list in server order.
		reinforceList.Clear();

		foreach( SSvFieldReinforceInfo task in taskList )
		{
			FieldDef.UnitReinforcement reinforce = new FieldDef.UnitReinforcement();
			reinforce.unitIndex = task.unit_idx;
			reinforce.unitName = task.unit_name;
			reinforce.unit_grid.FieldID = task.unit_field_id;
			reinforce.gridFrom.FieldID = task.src_field_id;
			reinforce.gridTo.FieldID = task.reinforce_field_id;

			reinforceList.Add( reinforce );
		}
	}

	public Dictionary<int, List<FieldDef.UnitMovement>> getFieldUnitMovementsSortie()
	{
		return m_FieldUnitMovementsSortie;
	}

	public List<FieldDef.UnitMovement> getOwnUnitMovementsSortie()
	{
		return m_OwnUnitMovementsSortie;
	}

	public List<FieldDef.UnitReinforcement> getOwnUnitReinforcements()
	{
		return m_OwnUnitReinforcements;
	}

	public List<FieldDef.UnitMovement> getTeamUnitMovementsSortie()
	{
		return m_TeamUnitMovementsSortie;
	}

	public List<FieldDef.UnitMovement> getEnemyAttackMovements()
	{
		return m_EnemyAttackMovements;
	}

	/// <summary>
	/// Sets every grouped movement and every own movement to arrive rest units after
	/// TimeManager.CurrentTime. Own movements are also in the grouped map, so they receive the same
	/// value twice. The completion time is lowered but not reset first. Example: CurrentTime 1000
	/// and rest 30 give 1030 for all.
	/// </summary>
	public void SetAllSortieTimer( int rest )
	{
		// チュートリアル戦闘用

		foreach (int fieldID in m_FieldUnitMovementsSortie.Keys)
		{
			List<FieldDef.UnitMovement> movementList = m_FieldUnitMovementsSortie[fieldID];

			foreach (FieldDef.UnitMovement movementInfo in movementList)
			{
				movementInfo.arriveTm = (TimeManager.CurrentTime + rest);

				if (movementInfo.arriveTm > 0L && m_UnitMoveCompleteTime > movementInfo.arriveTm)
				{
					m_UnitMoveCompleteTime = movementInfo.arriveTm;
				}
			}
		}

		foreach (FieldDef.UnitMovement movementInfo in m_OwnUnitMovementsSortie)
		{
			movementInfo.arriveTm = (TimeManager.CurrentTime + rest);

			if (movementInfo.arriveTm > 0L && m_UnitMoveCompleteTime > movementInfo.arriveTm)
			{
				m_UnitMoveCompleteTime = movementInfo.arriveTm;
			}
		}
	}

	/// <summary>
	/// ユーザー情報
	/// </summary>
	private void SetUsers( SSvFieldMapUserInfo[] users, SSvFieldMapAllianceInfo[] alliances )
	{
		// alliance_id -> name
		Dictionary<int, string> aid2aname = new Dictionary<int, string>();
		// Alliance names are indexed first so each user can be labelled, and users whose alliance
		// is missing get "???". Dictionary.Add throws on a repeated alliance or user ID.
		foreach( SSvFieldMapAllianceInfo alliance in alliances )
		{
			aid2aname.Add( alliance.alliance_id, alliance.name );
		}

		// The user table is rebuilt completely, so users absent from this response are no longer
		// found by getUserByUserID.
		m_UserDict.Clear();
		foreach( SSvFieldMapUserInfo user in users )
		{
			FieldDef.User userInfo = new FieldDef.User();
			userInfo.userID        = user.user_id;
			userInfo.userName      = user.name;
			userInfo.allianceID    = user.alliance_id;
			userInfo.allianceName  = aid2aname.ContainsKey( userInfo.allianceID ) ? aid2aname[ userInfo.allianceID ] : "???";
			userInfo.nationID      = user.nation_id;
			userInfo.beginner      = ( user.flg_beginner != 0 );
			userInfo.battleQuickSide = user.quick_side;

			m_UserDict.Add( userInfo.userID, userInfo );
		}
	}

	/// <summary>
	/// 自分の艦隊リストを基にしてフィールド集合を作る
	/// </summary>
	private void CreateUnitFieldListFromOwnFleetList()
	{
		// Rebuilds the base-class unit field list: a castle entry with unit_field_id 0 and
		// commander 0, then one entry per fleet in m_OwnFleetList, keyed by its field.
		m_UnitFieldList.Clear();

		SSvUnitField castle = new SSvUnitField();
		castle.field_id = WarInfo.castle_field_id;
		castle.unit_field_id = 0;
		castle.commander_id = 0;
		FieldDef.Grid castleGrid = new FieldDef.Grid();
		castleGrid.FieldID = WarInfo.castle_field_id;
		castle.name = getFleetName( castleGrid, 0 );
		m_UnitFieldList.Add( castle );

		foreach( FieldDef.Fleet fleet in m_OwnFleetList )
		{
			SSvUnitField field = new SSvUnitField();
			field.field_id = fleet.grid.FieldID;
			field.unit_field_id = fleet.grid.FieldID;
			field.commander_id = fleet.type;
			field.name = getFleetName( fleet.grid, fleet.type );

			m_UnitFieldList.Add( field );
		}

		// Sorted by unit_field_id ascending; List.Sort is not stable, so entries with equal IDs
		// may change order.
		m_UnitFieldList.Sort(  delegate( SSvUnitField x, SSvUnitField y )
		{
			return x.unit_field_id.CompareTo(y.unit_field_id);
		} );
	}

	/// <summary>
	/// 所有国有/回収可能指揮官マップ
	/// </summary>
	private void SetHoldCommanderList( SSvHoldCommanderInfo[] commanderList )
	{
		// Rebuilt from the response; a repeated commander_id keeps the last count.
		m_HoldCommanderDict.Clear();

		foreach( SSvHoldCommanderInfo commander in commanderList )
		{
			m_HoldCommanderDict[ commander.commander_id ] = commander.num;
		}
	}

	/// <summary>
	/// 所持(資源採掘後帰還可能)艦隊数取得
	/// </summary>
	public int getHoldCommanderNum( int commanderID )
	{
		// Unknown commander IDs yield 0.
		if( m_HoldCommanderDict.ContainsKey( commanderID ) )
		{
			return( m_HoldCommanderDict[commanderID] );
		}

		return( 0 );
	}

	/// <summary>
	/// メッセージ機体ID取得
	/// </summary>
	public int getMessageMobileSuitID()
	{
		return( m_MsgMobileSuitID );
	}

	/// <summary>
	/// メッセージパイロットID取得
	/// </summary>
	public int getMessagePilotID()
	{
		return( m_MsgPilotID );
	}

	public string getMessagePilotComment()
	{
		return( m_MsgPilotComment );
	}

	/// <summary>
	/// メッセージ所属国ID取得
	/// </summary>
	public int getMessageNationID()
	{
		return( m_MsgNationID );
	}

	/// <summary>
	/// ユニット出撃状態を取得
	/// </summary>
	public FieldDef.UNIT_AVAILABLE_STATE_MASK getUnitAvaiableState( FieldDef.UnitMovePrediction unitPredictInfo, bool includeWarning )
	{
		// Starts from OK and adds the movement flag for states 5, 6 and 7.
		FieldDef.UNIT_AVAILABLE_STATE_MASK stateMask = FieldDef.UNIT_AVAILABLE_STATE_MASK.OK;

		switch( unitPredictInfo.state )
		{
		case 5:  stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.SORTIEING;  break;  // 出撃中
		case 6:  stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.RETURNING;  break;  // 帰還中
		case 7:  stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.REINFORCING;  break; // 増援中
		default:                                                      break;
		}

		// 機体不足(HP0)状態
		bool shortage = true;

		// 回復中状態
		bool recovering = false;

		// 地形適正なし状態
		bool landNG = true;

		// EN不足状態
		bool enMsLack = false;
		bool enPilotLack = false;
		bool enSupportLack = false;

		// shortage and landNG start true and are cleared by any existing suit with HP above 0 or
		// with a nonzero ground affinity; the other flags start false and are set by any single
		// suit. A unit with no existing suits therefore reports NO_HP and LAND_NG_ALL.
		bool wasLandNG = false;

		// Ground data comes from the destination chip, which is a dummy when outside the window.
		// Without ground or suit data the affinity check is skipped, so that suit does not clear
		// landNG.
		SSvGroundViewBaseData groundInfo = DataContext.GetGroundViewBaseData( getMapchip( unitPredictInfo.gridTo ).groundviewType );

		foreach( FieldDef.MobileSuit mobilesuit in unitPredictInfo.unit.mobilesuits )
		{
			if( mobilesuit.exists )
			{
				SSvMobileSuitBaseData mobilesuitInfo = DataContext.GetMobileSuitBaseData( mobilesuit.mobilesuitID );
				if( groundInfo != null && mobilesuitInfo != null )
				{
					// Affinity defaults to 3 for ground types outside 0 to 4, which counts as
					// usable; only 0 marks a suit as unsuitable. Example: suits with affinities 0,
					// 2 and 0 set wasLandNG and clear landNG.
					int affi_fld = 3;
					switch( groundInfo.type )
					{
					case 0: affi_fld = mobilesuitInfo.affi_fld_land;  break;
					case 1: affi_fld = mobilesuitInfo.affi_fld_desert;  break;
					case 2: affi_fld = mobilesuitInfo.affi_fld_snow;  break;
					case 3: affi_fld = mobilesuitInfo.affi_fld_sea;  break;
					case 4:	affi_fld = mobilesuitInfo.affi_fld_space;  break;
					}
					// Bad以外が見つかったら不適正なし状態にしない
					if( affi_fld == 0 )
					{
						wasLandNG = true;
					}
					else
					{
						landNG = false;
					}
				}

				if( mobilesuit.state == 3 )  recovering = true;
				if( mobilesuit.hp > 0 )  shortage = false;

				// Energy and stamina below 100 count as lacking; dummy pilots are not checked for
				// stamina.
				if( mobilesuit.CurrentMSEnergy < 100 )  enMsLack = true;
				if( !mobilesuit.IsDummyPilot && mobilesuit.CurrentPilotStamina < 100 )  enPilotLack = true;
			}
		}

		// Supporter stamina is checked only when a supporter with a nonzero ID is attached.
		if( unitPredictInfo.unit.supporter != null && unitPredictInfo.unit.supporter.supporterID != 0 )
		{
			if( unitPredictInfo.unit.supporter.stamina < 100 )  enSupportLack = true;
		}

		if( shortage )		stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_HP;
		if( recovering )	stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.RECOVERING;
		if( landNG )		stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.LAND_NG_ALL;
		if( enMsLack )		stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_MS;
		// Pilot stamina, partial ground mismatch and supporter stamina are warnings, added only
		// when includeWarning is true.
		if( enPilotLack && includeWarning )		stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_PILOT;
		if( wasLandNG && includeWarning )		stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.LAND_NG_EXISTS;
		if( enSupportLack && includeWarning ) stateMask |= FieldDef.UNIT_AVAILABLE_STATE_MASK.NO_EN_SUPPORT;
		return( stateMask );
	}

	// ------------------------------------------

	/// <summary>
	/// ジャンプグリッドの登録処理
	/// </summary>
	private void SetShortcuts( SSvFieldBookmark[] bookmarks )
	{
		// Invalidates all slots, then writes each bookmark into the slot named by its slot_id.
		// Slot IDs outside 0 to 9 are ignored, and slots with no bookmark stay invalidated.
		for( int num=0; num<m_JumpGridShortcuts.Length; num++ )
		{
			m_JumpGridShortcuts[num].invalidate();
		}

		for( int num=0; num<bookmarks.Length; num++ )
		{
			SSvFieldBookmark bookmark = bookmarks[num];
			if( bookmark.slot_id >= 0 && bookmark.slot_id < m_JumpGridShortcuts.Length )
			{
				FieldDef.Shortcut shortcut = m_JumpGridShortcuts[bookmark.slot_id];
				shortcut.grid.FieldID = bookmark.field_id;
				shortcut.name = bookmark.name;
			}
		}
	}

	/// <summary>
	/// Keys for the per-user saved values read and written by RecordLastPivotGrid,
	/// GetLastPivotFieldID and ClearLastPivotFieldID.
	/// </summary>
	private static string PrefsKeyString_LastBattleID()
	{
		return "last_battle_id";
	}
	private static string PrefsKeyString_LastPivotGridFieldID()
	{
		return "last_pivot_grid_field_id";
	}

	private void SetTowerImpList( SSvFieldTowerImpList[] towers )
	{
		// Replaces the array with one entry per tower, in response order.
		m_TowerImpList = new FieldDef.BaseList[towers.Length];

		for( int num=0, max=towers.Length; num<max; num++ )
		{
			m_TowerImpList[num] = new FieldDef.BaseList();
			m_TowerImpList[num].grid.FieldID = towers[num].field_id;
			m_TowerImpList[num].name = towers[num].tower_name;
			// Marching is enabled when is_lack_siege_pt is 0.
			m_TowerImpList[num].isMarchEnabled = towers[num].is_lack_siege_pt == 0;

			// The current holder and the defending nation are classed the same way: 0 is NEUTRAL,
			// the player's nation is MINE, and any other nation is ENEMY.
			FieldDef.BaseList.TYPE kind = FieldDef.BaseList.TYPE.NEUTRAL;
			m_TowerImpList[num].currentNationID = towers[num].nation_id;
			if( towers[num].nation_id != 0 )
			{
				if( towers[num].nation_id == PlayerContext.nationID )
				{
					kind = FieldDef.BaseList.TYPE.MINE;
				}
				else
				{
					kind = FieldDef.BaseList.TYPE.ENEMY;
				}
			}
			m_TowerImpList[num].type = kind;

			m_TowerImpList[num].defendNationID = towers[num].defend_nation_id;
			FieldDef.BaseList.TYPE org_kind = FieldDef.BaseList.TYPE.NEUTRAL;
			if( towers[num].defend_nation_id != 0 )
			{
				if( towers[num].defend_nation_id == PlayerContext.nationID )
				{
					org_kind = FieldDef.BaseList.TYPE.MINE;
				}
				else
				{
					org_kind = FieldDef.BaseList.TYPE.ENEMY;
				}
			}
			m_TowerImpList[num].org_type = org_kind;

			// The tower name becomes the chip's custom name unless the grid resolves to a dummy.
			FieldDef.Mapchip mapchip = getMapchip (m_TowerImpList[num].grid);
			if (mapchip != null && !mapchip.dummy)
			{
				mapchip.customName = m_TowerImpList[num].name;
			}
		}
	}

	public FieldDef.BaseList[] getTowerImpList()
	{
		return m_TowerImpList;
	}

	public FieldDef.BaseList getTowerImpByFieldGrid( FieldDef.Grid grid )
	{
		// Array.Find returns null when no tower grid matches under the Grid == operator.
		return Array.Find(m_TowerImpList, delegate (FieldDef.BaseList t) { return t.grid == grid; });
	}

	private void SetAlCastleList( SSvFieldAlCastleList[] castles )
	{
		// Replaces the array with one entry per castle, named after the user in each entry.
		m_AlCastleList = new FieldDef.GridList[castles.Length];

		for( int num=0, max=castles.Length; num<max; num++ )
		{
			m_AlCastleList[num] = new FieldDef.GridList();
			m_AlCastleList[num].grid.FieldID = castles[num].field_id;
			m_AlCastleList[num].name = castles[num].user_name;
		}
	}

	public FieldDef.GridList[] getAlCastleList()
	{
		return m_AlCastleList;
	}

	/// <summary>
	/// 戦域クエスト情報取得
	/// </summary>
	/// <returns></returns>
	public SSvQuest getBattleQuest()
	{
		// Prefers the live quest entry in PlayerContext.quest whose ID matches m_BattleQuestId,
		// and falls back to the copy stored from the last field-map load.
		SSvQuest quest = null;
		if( PlayerContext.quest != null )
		{
			quest = Array.Find<SSvQuest>(PlayerContext.quest, t => { return( t.quest_id == m_BattleQuestId ); } );
		}
		if( quest == null )
		{
			quest = m_BattleQuest;
		}
		return quest;
	}

	/// <summary>
	/// 戦域スキット情報取得
	/// </summary>
	/// <returns></returns>
	public SSvBattleSkit getBattleSkit()
	{
		return m_BattleSkit;
	}

	public int getBattleQuickSide()
	{
		// Returns the player's side from the quick-battle info, or 0 before any non-tutorial
		// field-map load has stored it.
		if (m_BattleQuickInfo != null) {
			return m_BattleQuickInfo.own_side;
		}
		return 0;
	}

	public List<Tuple<FieldDef.User, FieldDef.Grid>> getUserGridList()
	{
		// Scans the whole window for chips in state 3 whose owner is a known user and pairs each
		// user with the chip's world grid; unknown owners are skipped.
		List<Tuple<FieldDef.User, FieldDef.Grid>> mslist = new List<Tuple<FieldDef.User, FieldDef.Grid>> ();
		for (int num = 0; num < m_MapchipTable.Length; ++num) {
			FieldDef.Mapchip mapchipTmp = m_MapchipTable[num];
			if (mapchipTmp != null && mapchipTmp.state==3) {
				FieldDef.User user = getUserByUserID(mapchipTmp.ownerID);
				if( user != null ) {
					int		row		= num/c_DataAreaColNum;		// 整数除算
					int		col		= num - (row*c_DataAreaColNum);	// 残りはcolumnなので
					int		_col	= col + m_BaseGridCol;
					int		_row	= row + m_BaseGridRow;
					mslist.Add( new Tuple<FieldDef.User, FieldDef.Grid>(user, new FieldDef.Grid(_col, _row)) );
				}
			}
		}
		return mslist;
	}
	
	// =========================================================================

	/// <summary>
	/// 艦隊の種類
	/// </summary>
	public enum FLEET_TYPE
	{
		MINE = 0,		// 自艦隊
		OTHER,			// 他艦隊
		MAX				// このenumの総数
	};

	/// <summary>
	/// テリトリーの状態
	/// タワー等の拠点に対して自分が拠点の範囲より外にいるか、内にいるか
	/// </summary>
	public enum TERRITORY_STATE
	{
		UNKNOWN = 0,	// 不定
		OUTSIDE,		// テリトリー外
		INSIDE,			// テリトリー内
	}
}
