using UnityEngine;
using System;

/// <summary>
/// Keeps the latest town state the server returned (tiles, roads, build limits, areas and build
/// schedules) and answers lookups over it. Each request wrapper below sends a town action, and a
/// successful reply overwrites this state and many PlayerContext fields before the caller's
/// callback runs. The arrays are swapped for the reply's arrays rather than edited, so a reference
/// taken from a getter keeps showing the reply it came from.
/// </summary>
public class ColonyConnector : ConnectBase {
	/// <summary>
	/// Becomes true once any SetTownResponse overload receives a non-null reply; nothing in this
	/// class sets it back to false.
	/// </summary>
	bool m_Fixed;
	/// <summary>
	/// Replaced only through SetTiles; most lookups scan it linearly and need it to be non-null, so
	/// a load request must succeed before querying.
	/// </summary>
	SSvTownTileInfo[] m_Tiles;
	long[] m_Roads;
	SSvTownBuildInfo[] m_BuildLimit;
	SSvTownExtensionArea[] m_ExpansionAreas;
	/// <summary>
	/// Derived from m_ExpansionAreas by SetArea: the flattened rectangles of every expansion area
	/// whose flag_opened is zero. GetArea searches only this array.
	/// </summary>
	SSvTownAreaRect[] m_Areas;
	SSvSocialMapFeed[] m_FeedList;
	/// <summary>
	/// Kept in the order the server sent it; IsBuildExecute and the First/Last lookups depend on
	/// that order.
	/// </summary>
	SSvTownTileScheduleData[] m_Schedules;
	/// <summary>
	/// Together with m_BuildReserveMax this server-sent count caps how many schedules may exist
	/// (see IsBuildLimited); IsBuildExecute also uses it as the number of running slots.
	/// </summary>
	int m_BuildActiveMax;
	int m_BuildReserveMax;
	/// <summary>
	/// Invoked by SetSchedule after the list and both limits are replaced, on every schedule
	/// update.
	/// </summary>
	Action m_UpdateScheduleDelegate;
	/// <summary>
	/// Invoked only by SetScheduleReloadTile, with the schedules that disappeared in that update.
	/// </summary>
	Action<SSvTownTileScheduleData[]> m_ReloadScheduleDelegate;

	/// <summary>
	/// Filled from the visit reply, or from the caller's tile id in RequestSupport.
	/// </summary>
	long m_SupportTile;
	FieldDef.ContainerPrize m_SupportPrize;
	bool			m_IsPrizeGet;
	bool			m_IsAlreadyVisit;

	public bool IsFixed						{ get { return m_Fixed; } }
	public ServerWebResponse Response		{ get; private set; }

	public SSvTownTileInfo[]			Tiles					{ get { return m_Tiles; } }
	public long[]						Roads					{ get { return m_Roads; } }
	public SSvTownBuildInfo[]			BuildLimit				{ get { return m_BuildLimit; } }
	public SSvTownExtensionArea[]		ExpansionAreas			{ get { return m_ExpansionAreas; } }
	public SSvTownAreaRect[]			Areas					{ get { return m_Areas; } }
	public SSvSocialMapFeed[]			FeedList				{ get { return m_FeedList; } }
	public SSvTownTileScheduleData[]	Schedules				{ get { return m_Schedules; } }
	public int							BuildActiveMax			{ get { return m_BuildActiveMax; } }
	public int							BuildReserveMax			{ get { return m_BuildReserveMax; } }
	/// <summary>
	/// A missing schedule list counts as zero entries, so the limit checks below work before any
	/// load.
	/// </summary>
	public int							ScheduleNum				{ get { return (m_Schedules != null) ? (m_Schedules.Length) : (0); } }
	/// <summary>
	/// With active max 2 and reserve max 3, five schedules make this true.
	/// </summary>
	public bool							IsBuildLimited			{ get { return (ScheduleNum >= (m_BuildActiveMax + m_BuildReserveMax)); } }
	/// <summary>
	/// Allows two schedules more than IsBuildLimited: with active 2 and reserve 3 it becomes true
	/// at seven.
	/// </summary>
	public bool							IsBuildCpLimited		{ get { return (ScheduleNum >= (m_BuildActiveMax + m_BuildReserveMax + 2)); } }
	
	public Action	UpdateScheduleDelegate			{ get { return m_UpdateScheduleDelegate; } set { m_UpdateScheduleDelegate = value; } }
	public Action<SSvTownTileScheduleData[]> ReloadScheduleDelegate	{ get { return m_ReloadScheduleDelegate; } set { m_ReloadScheduleDelegate = value; } }

	public long						SupportTile				{ get { return m_SupportTile ; } }
	public FieldDef.ContainerPrize	SupportPrize			{ get { return m_SupportPrize; } }
	public bool						IsPrizeGet				{ get { return m_IsPrizeGet; } }
	public bool						IsAlreadyVisit			{ get { return m_IsAlreadyVisit; } }

	//////////////////////////////////////////////////////////////////////////////
	// コネクターレスポンス登録
	//////////////////////////////////////////////////////////////////////////////
    public void SetTownResponse(TownResponse resp) {
		// A null reply leaves every field and m_Fixed untouched. SetSchedule runs before the
		// PlayerContext assignments, so an UpdateScheduleDelegate handler still sees the previous
		// PlayerContext values.
		if (resp == null) { return; }

		// SetTiles goes first because, with saving on, it computes the SIM rank from the new tiles
		// and records newly unlocked buildings.
		SetTiles(resp.tiles);
		m_Roads				= resp.roads;
		m_BuildLimit		= resp.build;
		SetArea(resp.areas);
		SetSchedule(resp.tile_sche);
		TimeManager.ServerTime = resp.server_tm;
		PlayerContext.warInfo	= resp.battle_sche_info;
		PlayerContext.nationID					= resp.nation_id;
		PlayerContext.resource					= resp.resource;
		PlayerContext.items						= resp.possess_items;
		PlayerContext.skit						= resp.skit;
		PlayerContext.actionList				= resp.quest_client_action;
		PlayerContext.questColony				= resp.quest;
		PlayerContext.repair					= resp.task_create;
		PlayerContext.news						= resp.news;
		PlayerContext.battleshipNum				= resp.commander_num_info;
		PlayerContext.battleshipUnlock			= resp.unlock_commander;
		PlayerContext.battleshipBonus			= resp.commander_bonus;
		PlayerContext.bldgUnlock				= resp.unlock_tile;
		PlayerContext.menuInfo					= resp.menu_info;
		PlayerContext.timeRate					= resp.mat_per_hour;
		PlayerContext.aceEventInfo				= resp.ace_event;
		PlayerContext.noticeList				= resp.notice_list;
		// The List constructor throws on a null source, so the reply must carry a popup_message
		// array, even an empty one.
		PlayerContext.popupMessage				= new System.Collections.Generic.List<string>(resp.popup_message);
		PlayerContext.notificationShopItemList	= resp.notification_shopitems;
		PlayerContext.townWarInfo				= resp.battle_info;
		PlayerContext.questInfo					= resp.quest_popup;
		// The server sends this flag as an integer; any nonzero value counts as true.
		PlayerContext.isLoginBonus				= (resp.is_login_stamp != 0);
		PlayerContext.passiveEvent				= resp.raid_event;
		PlayerContext.newsDisp					= resp.news_disp;
		PlayerContext.epilogue					= resp.epilogue;
		PlayerContext.call						= resp.call;
		m_Fixed	= true;
    }
    public void SetTownResponse(Tutorial2TownResponse resp) {
		// The tutorial reply refreshes only the layout, schedules, server time, nation and
		// resources; all other PlayerContext fields keep their values.
		if (resp == null) { return; }

		SetTiles(resp.tiles);
		m_Roads				= resp.roads;
		m_BuildLimit		= resp.build;
		SetArea(resp.areas);
		SetSchedule(resp.tile_sche);
		TimeManager.ServerTime = resp.server_tm;
		PlayerContext.nationID					= resp.nation_id;
		PlayerContext.resource					= resp.resource;
		m_Fixed	= true;
    }
    public void SetTownResponse(TownVisitResponse resp) {
		// Another player's town is loaded with tile saving off, so the locally stored SIM rank is
		// untouched. m_BuildLimit is not replaced and still holds the value from the player's own
		// town.
		if (resp == null) { return; }

		SetTiles(resp.tiles, false);
		SetArea(resp.areas);
		m_Roads				= resp.roads;
		SetSchedule(resp.tile_sche);
		m_SupportTile		= resp.support_tile_uniq_id;
		m_IsAlreadyVisit	= (resp.is_already_visit != 0);
		m_FeedList			= resp.feed_list;
		PlayerContext.repair				= resp.task_create;
		PlayerContext.prizeCount			= resp.prize_count;
		m_Fixed	= true;
    }

	public SSvTownBuildInfo GetBuildInfo(short id) {
		// Array.Find returns the element type's default when no entry has this id, and throws if
		// m_BuildLimit was never set.
		return Array.Find(m_BuildLimit, delegate(SSvTownBuildInfo t) { return t.id == id; });
	}

	public SSvTownTileInfo GetTileInfo(sbyte x, sbyte y) {
		// Exact grid match; null when no tile sits at that coordinate.
		return Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return ((t.x == x) && (t.y == y)); });
	}

	public SSvTownTileInfo GetTileInfo(long uniq_id) {
		return Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return (t.uniq_id == uniq_id); });
	}

	public SSvTownTileInfo GetTileInfo(SSvTownTileInfo tile) {
		SSvTownTileInfo ret = null;

		// 言語バージョン違いで、障害物ＩＤが違ったりするので、鳥でＩＤ検索する
		if (tile.uniq_id != 0) {
			// A nonzero uniq_id identifies a placed tile directly.
			ret = Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return (t.uniq_id == tile.uniq_id); });
		} else {
			// A tile without a uniq_id is matched by its initial type and initial id, and the
			// first tile with that pair is returned.
			ret = Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return ((t.init_type == tile.init_type) && (t.init_id == tile.init_id)); });
		}

		return ret;
	}

	public SSvTownTileInfo GetTileInfo(SSvTownTileScheduleData sche) {
		SSvTownTileInfo ret = null;
		
		// 言語バージョン違いで、障害物ＩＤが違ったりするので、鳥でＩＤ検索する
		if (sche.tile_uid != 0) {
			ret = Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return (t.uniq_id == sche.tile_uid); });
		} else {
			// A zero tile_uid marks a schedule tied to an obstacle rather than to a placed tile.
			// The obstacle tile whose init_id equals the schedule's obstacle_idx is returned.
			ret = Array.Find(m_Tiles, delegate(SSvTownTileInfo t) { return ((t.init_type == (int)ColonyDef.eColonyType.OBSTACLE) && (t.init_id == sche.obstacle_idx)); });
		}

		return ret;
	}

	public SSvTownTileInfo GetTileInfoType(int type) {
		// Returns the first tile in array order whose current building data has this type; later
		// tiles of the same type are ignored. The lookup result is used without a null check, so
		// every cur_tile_id needs building data.
		for (int i = 0; i < m_Tiles.Length; i++) {
			SSvTownTileBaseData _tile_colony = DataContext.GetColonyBldgData(m_Tiles[i].cur_tile_id);
			if (_tile_colony.type == type) {
				return m_Tiles[i];
			}
		}

		return null;
	}

	public int GetSimRank() {
		// Reads the level data of the first SIM tile and divides val_b_m1000 by 1000 with integer
		// division, so 3500 gives 3. It returns 0 when there is no SIM tile or no level data.
		SSvTownTileInfo _tile_sim = GetTileInfoType((int)ColonyDef.eColonyType.SIM);
		if (_tile_sim == null) { return 0; }
		SSvTownTileLevel _bldg_level = DataContext.GetColonyBldgLevelData(_tile_sim.cur_tile_id, _tile_sim.cur_level);
		if (_bldg_level == null) { return 0; }
		return _bldg_level.val_b_m1000/1000;
	}
	public int GetNextSimRank() {
		// Same as GetSimRank but uses fin_tile_id and fin_level with the next-level table; 0 when
		// either lookup fails.
		SSvTownTileInfo _tile_sim = GetTileInfoType((int)ColonyDef.eColonyType.SIM);
		if (_tile_sim == null) { return 0; }
		SSvTownTileLevel _bldg_level = DataContext.GetColonyBldgNextLevelData(_tile_sim.fin_tile_id, _tile_sim.fin_level);
		if (_bldg_level == null) { return 0; }
		return _bldg_level.val_b_m1000/1000;
	}

	public SSvTownAreaRect GetArea(sbyte x, sbyte y) {
		if ((x < 0) || (y < 0)) { return null; }	// 座標がマイナスの場合は、アンジェラの範囲内なので、nullを返して、回避
		// The test is half-open: a rect with x=2 and w=3 covers x 2, 3 and 4 but not 5. Only
		// m_Areas is searched, and the first containing rect wins.
		return Array.Find(m_Areas, delegate(SSvTownAreaRect t) { return ((t.x <= x) && (t.y <= y) && ((t.x + t.w) > x) && ((t.y + t.h) > y)); });
	}

	public SSvTownExtensionArea GetExpansionArea(int id) {
		// Looks up by id over all expansion areas, whatever their flag_opened.
		return Array.Find(m_ExpansionAreas, delegate(SSvTownExtensionArea t) { return ((t.id == id)); });
	}

	public SSvTownExtensionArea GetExpansionArea(sbyte x, sbyte y) {
		if ((x < 0) || (y < 0)) { return null; }	// 座標がマイナスの場合は、アンジェラの範囲内なので、nullを返して、回避
		// Unlike GetArea, this scans every expansion area regardless of flag_opened. It returns
		// the first area owning any rect that contains the point, using the same half-open test.
		for (int i = 0; i < m_ExpansionAreas.Length; i++) {
			foreach (SSvTownAreaRect rect in m_ExpansionAreas[i].area) {
				if ((rect.x <= x) && (rect.y <= y) && ((rect.x + rect.w) > x) && ((rect.y + rect.h) > y)) { return m_ExpansionAreas[i]; }
			}
		}
		return null;
	}

	public SSvTownTileScheduleData GetScheduleFirst(long tile_uid) {
		// First schedule for the tile in server order; no times are compared.
		return Array.Find(Schedules, delegate(SSvTownTileScheduleData t) { return ((t.tile_uid == tile_uid)); });
	}

	public SSvTownTileScheduleData GetScheduleLast(long tile_uid) {
		// Last schedule for the tile in server order.
		return Array.FindLast(Schedules, delegate(SSvTownTileScheduleData t) { return ((t.tile_uid == tile_uid)); });
	}

	// 最初に終了する予約を取得
	public SSvTownTileScheduleData GetScheduleFirstEnd() {
		
		// A missing or empty list yields null.
		if ((Schedules == null) || (Schedules.Length <= 0)) { return null; }
		
		// Finds the minimum sche_end_tm. The strict comparison keeps the earlier entry on ties, so
		// end times [50, 30, 30] return the entry at index 1.
		SSvTownTileScheduleData ret = Schedules[0];
		for (int i = 1; i < Schedules.Length; i++) {
			if (ret.sche_end_tm > Schedules[i].sche_end_tm) { ret = Schedules[i]; }
		}

		return ret;
	}

	// 選択した建物で最初に終了する予約を取得
	public SSvTownTileScheduleData GetScheduleFirstEnd(long tile_uid) {
		
		// Runs the same minimum search over this tile's schedules only. An empty FindAll result
		// returns null here.
		SSvTownTileScheduleData[] schedules = GetSchedules(tile_uid);
		if ((schedules == null) || (schedules.Length <= 0)) { return null; }
		
		SSvTownTileScheduleData ret = schedules[0];
		for (int i = 1; i < schedules.Length; i++) {
			if (ret.sche_end_tm > schedules[i].sche_end_tm) { ret = schedules[i]; }
		}
		return ret;
	}

	// 選択した建物の予約をすべて取得
	public SSvTownTileScheduleData[] GetSchedules(long tile_uid) {
		// FindAll keeps server order and returns an empty array, not null, when nothing matches.
		return Array.FindAll(Schedules, delegate(SSvTownTileScheduleData t) { return ((t.tile_uid == tile_uid)); });
	}

	public bool IsBuildExecute(SSvTownTileScheduleData sche) {
		// Walks the whole list in order and looks only at schedules of the same tile. A same-tile
		// entry listed earlier with an earlier begin time puts sche behind it, so the result is
		// false. An entry with an equal begin time counts as running only if its index in the
		// whole list, not among this tile's entries, is below BuildActiveMax. With active max 2, a
		// match at index 1 gives true; a match at index 3 lets the loop continue, and it ends
		// false.
		for (int i = 0; i < Schedules.Length; i++) {
			if (Schedules[i].tile_uid != sche.tile_uid) { continue; }		// 建物除外
			if (Schedules[i].sche_begin_tm < sche.sche_begin_tm) { return false; }
			if (Schedules[i].sche_begin_tm == sche.sche_begin_tm) {
				// 最初か、最大数より小さい順番なら実行中
				if ((i < BuildActiveMax)) { return true; }
			}
		}
		return false;
	}

	public bool IsScheduling(SSvTownTileInfo tile) {
		
		// Tiles whose initial type is BUILDING are never reported as scheduled, whatever the list
		// holds.
		if (tile.init_type == (int)ColonyDef.eColonyType.BUILDING) { return false; }
		
		for (int i = 0; i < Schedules.Length; i++) {
			SSvTownTileScheduleData sche = Schedules[i];
			// A schedule with a tile id matches by uniq_id. One without matches by obstacle_idx
			// against the tile's init_id, and the first match returns true.
			if ((sche.tile_uid != 0) && (sche.tile_uid != tile.uniq_id)) { continue; }
			if ((sche.tile_uid == 0) && (sche.obstacle_idx != tile.init_id)) { continue; }
			return true;
		}
		return false;
	}

	public SSvTownTileScheduleData GetScheduleObstacleFirst(int id) {
		// Matches on obstacle_idx alone; tile_uid is not checked.
		return Array.Find(Schedules, delegate(SSvTownTileScheduleData t) { return ((t.obstacle_idx == id)); });
	}
	public SSvTownTileScheduleData GetScheduleObstacleLast(int id) {
		return Array.FindLast(Schedules, delegate(SSvTownTileScheduleData t) { return ((t.obstacle_idx == id)); });
	}

	//////////////////////////////////////////////////////////////////////////////
	// コネクターリクエスト
	//////////////////////////////////////////////////////////////////////////////
    public void RequestReload(Action<bool> dlgt) {
        // Every request below follows one pattern. On success Response keeps the raw reply, the
        // reply is cast with as, and local state changes only if the cast succeeds. The callback
        // then runs with the success flag, whether or not anything was applied. Here
        // SetTownResponse itself ignores a failed cast.
        Request(TownRequest.Create(), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response				= response;
                TownResponse resp		= response as TownResponse;
				SetTownResponse(resp);
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }
	
    public void RequestBuild(int tx, int ty, short tile_id, int useitem, long uid, bool is_cp, Action<bool> dlgt) {
		ServerWebRequestFunctions	_sw	= null;
		// The tutorial flag selects a different request type, and the tutorial request sends only
		// the coordinates.
		if (TutorialManager.IsTutorial == true) {
			_sw	= Tutorial2TileScheduleStartBuildRequest.Create(tx, ty);
		} else {
			// is_cp is sent as 1 or 0.
			_sw	= TownTileScheduleStartBuildRequest.Create(tx, ty, tile_id, useitem, uid, (is_cp == true) ? (1) : (0));
		}

		Request(_sw, delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
				// The flag is read again when the reply arrives. If it differs from when the
				// request was built, the cast yields null and only Response is updated.
				if (TutorialManager.IsTutorial == true) {
					Tutorial2TileScheduleStartBuildResponse resp = response as Tutorial2TileScheduleStartBuildResponse;
					if (resp != null) {
						SetTiles(resp.tiles);
						m_BuildLimit			= resp.build;
						// SetScheduleReloadTile, not SetSchedule, so the schedules this action
						// removed are passed to ReloadScheduleDelegate.
						SetScheduleReloadTile(resp.tile_sche);
						PlayerContext.resource = resp.resource;
					}
				} else {
					TownTileScheduleStartBuildResponse resp = response as TownTileScheduleStartBuildResponse;
					if (resp != null) {
						SetTiles(resp.tiles);
						m_BuildLimit					= resp.build;
						SetScheduleReloadTile(resp.tile_sche);
						PlayerContext.resource			= resp.resource;
						PlayerContext.news				= resp.news;
						PlayerContext.skit				= resp.skit;
						PlayerContext.actionList		= resp.quest_client_action;
						PlayerContext.quest				= resp.quest;
						PlayerContext.battleshipNum		= resp.commander_num_info;
						PlayerContext.timeRate			= resp.mat_per_hour;
						PlayerContext.battleshipBonus	= resp.commander_bonus;
					}
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, false);
    }

    public void RequestSell(long uniq_id, Action<bool> dlgt) {
        // A sale refreshes tiles, build limits and schedules, so the removed tile's schedules
        // reach the reload handler.
        Request(SellTownTileRequest.Create(uniq_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
				Response = response;
				SellTownTileResponse resp = response as SellTownTileResponse;
				if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.battleshipBonus	= resp.commander_bonus;
					PlayerContext.timeRate			= resp.mat_per_hour;
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

    public void RequestStorage(int tx, int ty, Action<bool> dlgt) {
        // Moving a tile to storage refreshes the same town data as a sale, plus the resource and
        // commander fields.
        Request(TileRemoveToDepotRequest.Create(tx, ty), delegate(bool success, ServerWebResponse response) {
            if (success) {
				Response = response;
				TileRemoveToDepotResponse resp = response as TileRemoveToDepotResponse;
				if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.timeRate			= resp.mat_per_hour;
					PlayerContext.battleshipBonus	= resp.commander_bonus;
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

    public void RequestMove(int tx0, int ty0, int tx1, int ty1, Action<bool> dlgt) {
		// m_BuildLimit and the area arrays are not replaced here.
		Request(TileMoveRequest.Create(tx0, ty0, tx1, ty1), delegate(bool success, ServerWebResponse response) {
            if (success) {
				Response = response;
				TileMoveResponse resp = response as TileMoveResponse;
				if (resp != null) {
					SetTiles(resp.tiles);			// 移動だけなので、建物数に変わりなし
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.timeRate			= resp.mat_per_hour;
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, false);
    }

    public void RequestLevelUp(long uniq_id, int tx, int ty, short rebuild, bool is_cp, Action<bool> dlgt) {
        // Besides the town data, a level-up refreshes possess_items.
        Request(TownTileScheduleStartLevelUpRequest.Create(uniq_id, tx, ty, rebuild, (is_cp == true) ? (1) : (0)), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
				TownTileScheduleStartLevelUpResponse resp = response as TownTileScheduleStartLevelUpResponse;
				if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit = resp.build;
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.items				= resp.possess_items;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, false);
    }

    public void RequestBattleshipUnlock(int commander_id, Action<bool> dlgt) {
        // Only PlayerContext changes; the town arrays and schedules stay as they were.
        Request(TownCommanderUnlockRequest.Create(commander_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownCommanderUnlockResponse resp = response as TownCommanderUnlockResponse;
                if (resp != null) {
					PlayerContext.items				= resp.possess_items;
					PlayerContext.battleshipUnlock	= resp.unlock_commander;
					PlayerContext.news				= resp.news;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

    public void RequestConstruct(long uniq_id, int commander_id, Action<bool> dlgt) {
        // Refreshes tiles, build limits and schedules along with resources and commander counts.
        Request(TownCommanderProductRequest.Create(uniq_id, commander_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownCommanderProductResponse resp = response as TownCommanderProductResponse;
                if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.news				= resp.news;
                }
			}

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

    public void RequestDispose(int category, int id, int num, Action<bool> dlgt) {
        // The single id and count are wrapped in one-element arrays, so each call sells one kind
        // of item.
        Request(SellUserItemRequest.Create(category, new int[]{id}, new int[]{num}), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                SellUserItemResponse resp = response as SellUserItemResponse;
                if (resp != null) {
					PlayerContext.resource			= resp.resource;
					PlayerContext.items				= resp.possess_items;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.news				= resp.news;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

	public void RequestBldgUnlock(int tile_id, Action<bool> dlgt) {
        // Changes only items, unlocked tiles and news; the town arrays stay as they were.
        Request(TownTileUnlockRequest.Create(tile_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownTileUnlockResponse resp = response as TownTileUnlockResponse;
                if (resp != null) {
					PlayerContext.items		= resp.possess_items;
					PlayerContext.bldgUnlock	= resp.unlock_tile;
					PlayerContext.news			= resp.news;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }
    public void RequestCollect(long[] tile_ids, long[] times, long now, Action<bool> dlgt) {
		ServerWebRequestFunctions	_sw	= null;
		if (TutorialManager.IsTutorial == true) {
			// In the tutorial, tile_ids, times and now are not sent.
			_sw	= Tutorial2TileTouchRequest.Create();
		} else {
			_sw	= TileTouchRequest.Create(tile_ids, times, now);
		}
        Request(_sw, delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;

				if (TutorialManager.IsTutorial == true) {
					// The tutorial reply refreshes only tiles, build limits and schedules.
					Tutorial2TileTouchResponse resp = response as Tutorial2TileTouchResponse;
					if (resp != null) {
						SetTiles(resp.tiles);
						m_BuildLimit					= resp.build;
						SetScheduleReloadTile(resp.tile_sche);
					}
				} else {
					TileTouchResponse resp	= response as TileTouchResponse;
					if (resp != null) {
						SetTiles(resp.tiles);
						m_BuildLimit					= resp.build;
						SetScheduleReloadTile(resp.tile_sche);
						PlayerContext.items				= resp.possess_items;
						PlayerContext.battleshipNum		= resp.commander_num_info;
						PlayerContext.news				= resp.news;
						PlayerContext.skit				= resp.skit;
						PlayerContext.actionList		= resp.quest_client_action;
						PlayerContext.quest				= resp.quest;
					}
				}
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }
	
	public void RequestOpenArea(int id, Action<bool> dlgt) {
        // Besides the full loads and RequestSupport, this is the only request that calls SetArea,
        // so m_Areas is recomputed here.
        Request(TownAreaOpenRequest.Create(id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownAreaOpenResponse resp = response as TownAreaOpenResponse;
                if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetArea(resp.areas);
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.items				= resp.possess_items;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.timeRate			= resp.mat_per_hour;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, false);
    }

	public void RequestRemoveObstacle(int id, bool is_cp, Action<bool> dlgt) {
        // is_cp is sent as 1 or 0, and the reply's schedules go through the reload path.
        Request(TownTileScheduleStartObstacleClearRequest.Create(id, (is_cp == true) ? (1) : (0)), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownTileScheduleStartObstacleClearResponse resp = response as TownTileScheduleStartObstacleClearResponse;
                if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetScheduleReloadTile(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, false);
    }
	
	public void RequestScheduleCancel(long sche_uniq_id, long tile_uniq_id, int obstacle_idx, Action<bool> dlgt) {
        // Uses SetSchedule, so ReloadScheduleDelegate is not told which schedules disappeared;
        // only UpdateScheduleDelegate fires.
        Request(TownTileScheduleCancelRequest.Create(sche_uniq_id, tile_uniq_id, obstacle_idx), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownTileScheduleCancelResponse resp = response as TownTileScheduleCancelResponse;
                if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetSchedule(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.items				= resp.possess_items;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

	public void RequestImmediate(Action<bool> dlgt) {
        // Also uses SetSchedule, so schedules that finish here are not reported to
        // ReloadScheduleDelegate.
        Request(TownTileScheduleImmediateRequest.Create(), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TownTileScheduleImmediateResponse resp = response as TownTileScheduleImmediateResponse;
                if (resp != null) {
					SetTiles(resp.tiles);
					m_BuildLimit					= resp.build;
					SetSchedule(resp.tile_sche);
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
					PlayerContext.battleshipNum		= resp.commander_num_info;
					PlayerContext.battleshipBonus	= resp.commander_bonus;
					PlayerContext.timeRate			= resp.mat_per_hour;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

	public void RequestReloadVisit(int user_id, Action<bool> dlgt) {
        // The visit overload of SetTownResponse stores the other town's data without saving the
        // SIM rank.
        Request(TownVisitRequest.Create(user_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response				= response;
                TownVisitResponse resp	= response as TownVisitResponse;
				SetTownResponse(resp);
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

	public void RequestSupport(int user_id, long tile_uniq_id, Action<bool> dlgt) {
        Request(TownVisitSupportTileRequest.Create(user_id, tile_uniq_id), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response					= response;
                TownVisitSupportTileResponse resp		= response as TownVisitSupportTileResponse;

                if (resp != null) {
                	// Saving is off, because these tiles belong to the visited town.
                	SetTiles(resp.tiles, false);

                	// Stored from the argument, not from the reply.
                	m_SupportTile						= tile_uniq_id;
                	SetArea(resp.areas);
					SetScheduleReloadTile(resp.tile_sche);
					// A fresh prize object is built on each successful reply, so a SupportPrize
					// reference taken earlier keeps its old values.
					m_SupportPrize						= new FieldDef.ContainerPrize();
					m_SupportPrize.type					= resp.prize_type;
					m_SupportPrize.id					= resp.prize_id;
					m_SupportPrize.num					= resp.prize_num;
					PlayerContext.prizeCount				= resp.prize_count;
					// Any nonzero is_prize_get counts as true.
					m_IsPrizeGet						= (resp.is_prize_get != 0);
					PlayerContext.resource				= resp.resource;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

	public void RequestTrade(short type, int coin, int iron, int oil, Action<bool> dlgt) {
        Request(TradeExecRequest.Create(type, coin, iron, oil), delegate(bool success, ServerWebResponse response) {
            if (success) {
                Response = response;
                TradeExecResponse resp = response as TradeExecResponse;
                if (resp != null) {
					PlayerContext.resource			= resp.resource;
					PlayerContext.news				= resp.news;
					PlayerContext.skit				= resp.skit;
					PlayerContext.actionList		= resp.quest_client_action;
					PlayerContext.quest				= resp.quest;
                }
            }

            if (dlgt != null) { dlgt(success); }
        }, true);
    }

    public void RequestTutorialClear(Action<bool> dlgt) {
        Request(Tutorial2PlayClearRequest.Create(), delegate(bool success, ServerWebResponse response) {
            // The reply is ignored: Response is not stored and no state changes.
            if (dlgt != null) { dlgt(success); }
        }, true);
    }
	
	//////////////////////////////////////////////////////////////////////////////
	// レスポンス返信
	//////////////////////////////////////////////////////////////////////////////
	void SetTiles(SSvTownTileInfo[] tiles) {
		// Saving is the default, for the player's own town.
		SetTiles(tiles, true);
	}
	void SetTiles(SSvTownTileInfo[] tiles, bool save) {
		m_Tiles = tiles;

		// アンロック建物は前回の建物数と比較して、追加分をプレイヤーデータへ追加
		if (save == true) {
			// Loads the previous rank, 0 if none is stored, and saves the new rank straight away,
			// even when it falls or stays the same.
			int _base_level = SystemFunction.LoadLocalInt("colony-base-level", 0);
			int _new_level	= GetSimRank();
			SystemFunction.SaveLocalInt("colony-base-level", _new_level);

			// A stored rank of 0 records the current rank without reporting unlocks. Example:
			// stored 2 and new 4 read levels 3 and 4; if they unlock {10, 11} and {12},
			// "10,11,12," is passed on, trailing comma included.
			if (_base_level > 0) {
				if (_new_level > _base_level) {
					string _unlock_string = string.Empty;
					for (int i = _base_level+1; i <= _new_level; i++) {
						// Levels without unlock data are skipped.
						SSvSimLevelUnlockBaseData _unlock	= DataContext.GetSimLevelUnlockData((sbyte)i);
						if (_unlock == null) { continue; }

						foreach (int _bldg in _unlock.unlock_list) {
							_unlock_string	+= _bldg + ",";
						}
					}
					ColonyDef.AddNewBldgString(_unlock_string);
				}
			}
		}
	}
	void SetArea(SSvTownExtensionArea[] areas) {
		// The raw areas are kept for GetExpansionArea, whatever their flag.
		m_ExpansionAreas	= areas;

		// 開放済みエリアのみにぶっとばして、m_Areasへ登録
		System.Collections.Generic.List<SSvTownAreaRect>	_areas	= new System.Collections.Generic.List<SSvTownAreaRect>();
		foreach (SSvTownExtensionArea _area in areas) {
			// Areas with a nonzero flag_opened are skipped, so only rects of areas whose flag is
			// zero reach m_Areas.
			if (_area.flag_opened != 0) { continue; }
			
			foreach (SSvTownAreaRect _rect in _area.area) {
				_areas.Add(_rect);
			}
		}
		m_Areas	= _areas.ToArray();
		// Clearing the list after ToArray leaves the stored array intact.
		_areas.Clear();
	}
	void SetSchedule(SSvTownTileSchedule sche) {
		// The list and both limits are replaced before notifying, so the update handler reads the
		// new values.
		m_Schedules = sche.list;
		m_BuildActiveMax = sche.active_max;
		m_BuildReserveMax = sche.reserve_max;
		
		if (m_UpdateScheduleDelegate != null) {
			m_UpdateScheduleDelegate();
		}
	}
	void SetScheduleReloadTile(SSvTownTileSchedule sche) {
		// スケジュール変更前のスケジュールを抜き取る
		SSvTownTileScheduleData []old_sdl = m_Schedules;
		// The old list was captured first because SetSchedule overwrites m_Schedules. The update
		// handler fires inside SetSchedule, before the reload handler.
		SetSchedule(sche);
		
		// 比較して、タイル再生成を適用する
		if (old_sdl != null) {
			// With no previous list, as on the first load, nothing is reported.
			if (m_ReloadScheduleDelegate != null) {
				// 変更前を参照して、無くなったスケジュールを抜き出す
				System.Collections.Generic.List<SSvTownTileScheduleData> _reload	= new System.Collections.Generic.List<SSvTownTileScheduleData>();
				// An old schedule counts as removed when no new entry has the same tile_uid and
				// sche_begin_tm. Old [(A,100), (B,200)] against new [(B,200), (C,300)] gives
				// [(A,100)]; the added (C,300) is not reported. The handler is called even when
				// the result is empty.
				for (int i = 0; i < old_sdl.Length; i++) {
					SSvTownTileScheduleData _old	= old_sdl[i];
					// 変更後から変更前を参照する際、変更後にあった場合は除外する
					SSvTownTileScheduleData _new	= System.Array.Find(sche.list, delegate(SSvTownTileScheduleData t) { return ((t.tile_uid == _old.tile_uid) && (t.sche_begin_tm == _old.sche_begin_tm)); });
					if (_new != null) { continue; }

					_reload.Add(_old);
				}
				// もらったスケジュールを基に
				m_ReloadScheduleDelegate(_reload.ToArray());
				_reload.Clear();
			}
		}
	}
}
