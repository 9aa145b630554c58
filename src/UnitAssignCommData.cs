/*
 * Holds the castle-map unit assignment data that is exchanged with the server.
 * RequestGetUnitAssignStatus sends the tutorial or the normal select request. On success it
 * rebuilds the sortie unit list, the move predictions (flat and grouped by origin field ID), the
 * unit field list and the compose data models (one for all units and one per unit field ID).
 * RequestSetUnitAssignStatus sends the assignment and stores the monster, pilot, supporter and
 * unit arrays from the reply. Awake creates the collections that the setters clear and fill. The
 * getters hand out these same list objects, so callers see every later rebuild.
 */
using System;
using System.Collections.Generic;

// 城マップ編成の通信用データクラス
public class UnitAssignCommData : SimServerComm {

	// 通常時
	protected List<FieldDef.Unit> m_SortieUnitList = null;
	/// <summary>
	/// One prediction per sortie unit, rebuilt together with m_SortieUnitList; each prediction's
	/// unit field points at the same FieldDef.Unit object.
	/// </summary>
	protected List<FieldDef.UnitMovePrediction> m_UnitMovePredictionList = null;
	/// <summary>
	/// Holds the same prediction objects grouped by gridFrom FieldID; getUnitMovePredictionList
	/// reads it.
	/// </summary>
	protected Dictionary<int, List<FieldDef.UnitMovePrediction>> m_UnitMovePredictionByFieldID = null;

	// 戦闘準備時ではここでのユニット編成情報を取得して編成画面進入
	// （MSList，PilotList，ユニット一覧，SupportList情報は決戦マップで使用）
	public virtual SSvWarInfo WarInfo { get{ return PlayerContext.warInfo; } }
		// castle mapのときだけはcastle情報を持たないのでここで使い分け

	public SSvMobileSuit[] MsList { get; private set; }
	/// <summary>
	/// PilotList, SupportList and UnitList, like MsList, are only assigned by the non-tutorial set
	/// response and stay null until it arrives.
	/// </summary>
	public SSvPilot[] PilotList { get; private set; }
	public SSvSupporter[] SupportList { get; private set; }
	public SSvUnit[] UnitList { get; private set; }
	/// <summary>
	/// Kept sorted by unit_field_id by SetUnitFieldList; UpdateUnitComposeDataModel and the
	/// four-argument SetUnitComposeDataModel read from it.
	/// </summary>
	protected List<SSvUnitField> m_UnitFieldList = null;
	/// <summary>
	/// Holds every unit that has at least one monster; getUnitComposeDataModel returns it for a
	/// null or invalid grid.
	/// </summary>
	protected UnitComposeDataModel m_UnitComposeDataModel = null;

	// 城マップのグリッド毎格納先対応表を作ったので
	// 作成すべき編成データモデルも、編成データモデル一種類の代わりに複数種類になった
	// 格納先番号(FieldID)を"0"として城の情報も加えている
	protected Dictionary<int, UnitComposeDataModel> m_UnitComposeDataModelDictByFieldID = null;

	// ユニット編成枠上限
	protected int m_UnitAssignDestinationMax = 5;
		// 仮初期化。本来は通信後にサーバ側から渡される

	// 城マップ編成するべき状況か
	protected bool m_AssignUnitNecessary = false;

	/// <summary>
	/// Creates the collections that every Set and get method uses in place, so it has to run before
	/// any request callback fills them.
	/// </summary>
	protected virtual void Awake()
	{
		m_SortieUnitList = new List<FieldDef.Unit>();
		m_UnitFieldList  = new List<SSvUnitField>();
		m_UnitMovePredictionList = new List<FieldDef.UnitMovePrediction>();
		m_UnitMovePredictionByFieldID = new Dictionary<int, List<FieldDef.UnitMovePrediction>>();

		m_UnitComposeDataModelDictByFieldID = new Dictionary<int, UnitComposeDataModel>();
	}

	// 城マップでユニット編成データコンポーネント用のデータ取得
	public bool RequestGetUnitAssignStatus(System.Action<bool> delg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler)
	{
		// 戻り値は実際に通信が発生するか否か
		if (TutorialManager.IsTutorial) {
			return this.RequestComm(Tutorial2MonsterUnitActiveSelectRequest.Create(),
				(bool success, ServerWebResponse response) => {
					// 通信成功結果をコールバック
					if(success) {

						// The tutorial branch differs from the normal one only in its request and
						// response types; a response of another type skips all updates but still
						// reports true.
						Tutorial2MonsterUnitActiveSelectResponse uar = response as Tutorial2MonsterUnitActiveSelectResponse;
						if(uar != null) {
							// SetSortieUnit sorts own_unit_list in place by unit_idx before it is
							// converted again for the compose models.
							SetSortieUnit(uar.own_unit_list, uar.unit_supporter_list);
							SetUnitFieldList(uar.unit_field);
							SetUnitComposeDataModel(uar.own_unit_list, uar.unit_field, uar.unit_monster_list, uar.unit_pilot_list, uar.unit_supporter_list);
							// A non-positive server value falls back to 5: unit_active_max 0 gives
							// 5, and 3 stays 3.
							m_UnitAssignDestinationMax = uar.unit_active_max>0?uar.unit_active_max:5;
						}
						if (delg != null) {
							// delg is only called on success and only with true; a failed request
							// never reaches it from this callback.
							delg(true);
						}
					}
				},
				errmsgHandler);
		} else {
			return this.RequestComm(MonsterUnitActiveSelectRequest.Create(),
				(bool success, ServerWebResponse response) => {
					// 通信成功結果をコールバック
					if(success) {

						MonsterUnitActiveSelectResponse uar = response as MonsterUnitActiveSelectResponse;
						if(uar != null) {
							SetSortieUnit(uar.own_unit_list, uar.unit_supporter_list);
							SetUnitFieldList(uar.unit_field);
							SetUnitComposeDataModel(uar.own_unit_list, uar.unit_field, uar.unit_monster_list, uar.unit_pilot_list, uar.unit_supporter_list);
							m_UnitAssignDestinationMax = uar.unit_active_max>0?uar.unit_active_max:5;
						}
						if (delg != null) {
							delg(true);
						}
					}
				},
				errmsgHandler);
		}
	}

	// 城マップに配置できるユニット保有情報を更新
	// 城マップで未使用だが決戦マップで必要となる情報（機体情報、パイロット情報、サポート情報）も更新
	public bool RequestSetUnitAssignStatus(List<FieldDef.UnitAssign> assignList, System.Action<bool> delg, ServerWebAccessManager.ErrorMessageHandler errmsgHandler)
	{
		// Three parallel arrays where index i describes assignList[i]. For example, two
		// assignments give arrays of length 2 holding each unit's field ID, index and slot.
		int[] unitVillageIDs = new int[assignList.Count];
		int[] unitIndexs     = new int[assignList.Count];
		int[] unitPriority   = new int[assignList.Count];

		for(int i=0; i<assignList.Count; ++i) {
			unitVillageIDs[i] = assignList[i].unit_grid.FieldID;
			unitIndexs[i] = assignList[i].index;
			unitPriority[i] = assignList[i].slot;
		}

		if (TutorialManager.IsTutorial) {
			return this.RequestComm( Tutorial2MonsterUnitActiveSetRequest.Create(),
				(bool success, ServerWebResponse response) => {
					if(success) {
						Tutorial2MonsterUnitActiveSetResponse res = response as Tutorial2MonsterUnitActiveSetResponse;
						if(res != null) {
						}
						// Both branches clear the necessity flag once the request succeeds, even
						// when the response cannot be cast.
						m_AssignUnitNecessary = false;
						if (delg != null) {
							delg(true);
						}
					}
				},
				errmsgHandler);
		} else {
			return this.RequestComm(
				MonsterUnitActiveSetRequest.Create(unitVillageIDs, unitIndexs, unitPriority),
				(bool success, ServerWebResponse response) => {
					// 通信成功結果をコールバック
					if(success) {

						MonsterUnitActiveSetResponse aur = response as MonsterUnitActiveSetResponse;
						if(aur != null) {
							// Replaces the four public arrays as a whole with the ones from the
							// response.
							MsList      = aur.monster_list;
							PilotList   = aur.pilot_list;
							SupportList = aur.supporter_list;
							UnitList    = aur.unit_list;
						}
						m_AssignUnitNecessary = false;
						if (delg != null) {
							delg(true);
						}
					}
				},
				errmsgHandler);
		}
	}

	// 城マップのグリッドを渡して対象グリッドの編成用データモデルを取得
	public UnitComposeDataModel getUnitComposeDataModel(FieldDef.Grid grid)
	{
		// For a valid grid, the model is looked up by field ID, and the castle's field ID is
		// remapped to key 0; a key with no model gives null. A null or invalid grid returns the
		// model for all units.
		if(grid != null && grid.isValid()) {
			int fieldID = grid.FieldID;
			if(fieldID == WarInfo.castle_field_id) {
				fieldID = 0;	// 便宜的に格納先番号を"0"と定義
			}

			if(m_UnitComposeDataModelDictByFieldID.ContainsKey(fieldID)) {
				return m_UnitComposeDataModelDictByFieldID[fieldID];
			}else {
				return null;
			}
		} else {
			return m_UnitComposeDataModel;
		}
	}
	// 配置可能ユニット一覧の保有データを更新する（配置可能ユニットの状態が変化したとき、変化後に呼出し）
	public void UpdateSortieUnitDataExternal(FieldDef.Grid targetGrid)
	{
		// Re-reads the arrays of the all-units model, so a SetUnitComposeDataModel call must
		// already have created it; otherwise this line throws.
		SSvUnit[] unitList = m_UnitComposeDataModel.UnitList;
		SSvUnitField[] unitFieldList = m_UnitComposeDataModel.UnitFieldList;
		SSvMobileSuit[] msList      = m_UnitComposeDataModel.MSList;
		SSvPilot[] pilotList        = m_UnitComposeDataModel.PilotList;
		SSvSupporter[] supporterList = m_UnitComposeDataModel.SupportList;

		// With inheritPrediction set to true, each unit keeps its previous needTm and penaltyRate,
		// and targetGrid becomes every prediction's gridTo.
		SetSortieUnit(unitList, unitFieldList, msList, pilotList, supporterList, targetGrid, true);
		SetUnitFieldList(unitFieldList);

		SetUnitComposeDataModel(unitList, unitFieldList, msList, pilotList, supporterList);
	}

	// ユニット編成情報を更新する（外部に操作依頼をする必要性がない場合の更新はこの引数無し関数を呼ぶ）
	public void UpdateUnitComposeDataModel()
	{
		if(m_UnitComposeDataModel != null) {
			// Converts each sortie unit back to SSvUnit, paired with the unit field whose
			// unit_field_id equals its unit_grid FieldID; Find passes null on when there is no
			// match.
			SSvUnit[] unitList = m_SortieUnitList.ConvertAll<SSvUnit>(x => {
				SSvUnitField unitField = m_UnitFieldList.Find(t => {
					return t.unit_field_id == x.unit_grid.FieldID;
				});
				return FieldUtil.CreateSSvUnit_From_Unit(x, unitField);
			}).ToArray();
			
			m_UnitComposeDataModel.UpdateUnitList(unitList);
			// Each per-field model receives only the units whose unit_fid equals its key; keys
			// that are absent from the dictionary get no update.
			foreach(int unitFieldID in m_UnitComposeDataModelDictByFieldID.Keys) {
				m_UnitComposeDataModelDictByFieldID[unitFieldID].UpdateUnitList(Array.FindAll<SSvUnit>(unitList, t => {
					return t.unit_fid == unitFieldID;
				}));
			}
		}
	}

	// ----- 通信以外で受け取った情報を対象のデータプールに渡すときのインターフェース関連 -----

	// 城マップのユニット一覧リスト取得
	public List<FieldDef.Unit> getSortieUnitList()
	{
		return m_SortieUnitList;
	}

	// 移動先/移動元グリッドから移動以降候補リストを取得
	public List<FieldDef.UnitMovePrediction> getUnitMovePredictionList(FieldDef.Grid startGrid)
	{
		if(startGrid != null && startGrid.isValid()) {
			if(m_UnitMovePredictionByFieldID.ContainsKey(startGrid.FieldID)) {
				return m_UnitMovePredictionByFieldID[startGrid.FieldID];
			} else {
				// For an origin with no predictions, a new empty list is returned that is not
				// stored, so changes to it are lost.
				return new List<FieldDef.UnitMovePrediction>();
			}
		} else {
			// A null or invalid grid returns the full prediction list for all units.
			return m_UnitMovePredictionList;
		}
	}

	// 城マップのユニット移動情報リスト取得
	public List<FieldDef.UnitMovePrediction> getAssignUnitMovePredictionList()
	{
		return m_UnitMovePredictionList;
	}

	// ユニット編成枠上限を取得
	public int GetUnitAssignDestinationMax()
	{
		return m_UnitAssignDestinationMax;
	}

	// ユニット編成を行うべき直前処理かどうか取得
	public bool IsAssignUnitNecessary()
	{
		return m_AssignUnitNecessary;
	}

	// ユニットフィールドリスト取得
	public List<SSvUnitField> getUnitFieldList()
	{
		return m_UnitFieldList;
	}

	// ----- 通信結果やステータスから構造体へ変換するためのクラスの仮引き -----
	// (意図的にpublicにはしていない)
	protected void SetSortieUnit(SSvFieldMapOwnUnitInfo[] unitList, SSvSupporter[] supporterList)
	{
		// コレクション情報を初期化
		m_SortieUnitList.Clear();
		// All three collections are cleared first, so units from a previous response do not
		// survive the rebuild.
		m_UnitMovePredictionList.Clear();
		m_UnitMovePredictionByFieldID.Clear();


		// 保有ユニットリスト作成
		if(unitList != null) {
			// Sorts the caller's array in place by unit_idx, so the sortie list and the
			// predictions come out in index order.
			System.Array.Sort<SSvFieldMapOwnUnitInfo>(unitList, delegate(SSvFieldMapOwnUnitInfo x, SSvFieldMapOwnUnitInfo y) {
				return x.unit_idx.CompareTo(y.unit_idx);
			});
			foreach(SSvFieldMapOwnUnitInfo src in unitList) {
				FieldDef.Unit dst = CreateUnitInfo(src, supporterList);
				m_SortieUnitList.Add(dst);

				// ユニット移動予測リストも構築する
				FieldDef.UnitMovePrediction mov = new FieldDef.UnitMovePrediction();
				mov.unit = dst;
				// Origin comes from cur_field_id, destination from tgt_field_id, and the wait time
				// from sortie_sec, all as sent by the server.
				mov.gridFrom.FieldID = src.cur_field_id;
				mov.gridTo.FieldID = src.tgt_field_id;
				mov.needTm = src.sortie_sec;
				mov.state = src.view_state;
				mov.penaltyRate = src.battle_penalty_rate;

				m_UnitMovePredictionList.Add(mov);

				// ユニット移動予測リストを from フィールドで分類する
				if(!m_UnitMovePredictionByFieldID.ContainsKey(mov.gridFrom.FieldID)) {
					m_UnitMovePredictionByFieldID[mov.gridFrom.FieldID] = new List<FieldDef.UnitMovePrediction>();
				}
				m_UnitMovePredictionByFieldID[mov.gridFrom.FieldID].Add(mov);
			}
		}

		// Priorities are adjusted only after the whole list is built, because the call works on
		// all units together.
		FieldUtil.AdjustUnitPriority(m_SortieUnitList);
	}

	protected void SetSortieUnit(SSvUnit[] unitList, SSvUnitField[] unitFieldList, SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supporterList, FieldDef.Grid targetGrid, bool inheritPrediction)
	{
		// 前回の情報から引き継げることは引き継ぐ
		Dictionary<int, FieldDef.UnitMovePrediction> inheritMap = new Dictionary<int, FieldDef.UnitMovePrediction>();
		// Previous predictions are saved by unit index before the lists are cleared; if two share
		// an index, the later one wins.
		if (inheritPrediction) {
			foreach(FieldDef.UnitMovePrediction prev in m_UnitMovePredictionList) {
				inheritMap[prev.unit.index] = prev;
			}
		}

		// コレクション情報を初期化
		m_SortieUnitList.Clear();
		m_UnitMovePredictionList.Clear();
		m_UnitMovePredictionByFieldID.Clear();

		// 保有ユニットリスト作成
		if(unitList != null) {
			foreach(SSvUnit src in unitList) {
				SSvUnit unitInfo = src;
				// A unit with no monsters is skipped completely: it gets no sortie entry, no
				// prediction and no slot in the grouped map.
				if(unitInfo.monster_list != null && unitInfo.monster_list.Length > 0) {
					FieldDef.Unit dst = new FieldDef.Unit();
					dst.index       = unitInfo.unit_idx;
						// unit_idxはSSvUnit_From_SSvFieldMapOwnUnitInfoで同値になっている
					dst.name        = unitInfo.unit_name;
					dst.assigned    = unitInfo.is_active != 0;
					dst.unit_grid.FieldID = unitInfo.unit_fid;
					dst.slot        = unitInfo.priority;
					// curr_grid comes from the matching unit field's field_id; without a match it
					// is invalidated, and the prediction origin then uses that grid's FieldID.
					SSvUnitField unitField = Array.Find<SSvUnitField>(unitFieldList, t => t.unit_field_id == unitInfo.unit_fid);
					if(unitField != null) {
						dst.curr_grid.FieldID = unitField.field_id;
					} else {
						dst.curr_grid.invalidate();
					}
					dst.cost = unitInfo.cost;
					dst.costMax = unitInfo.cost_max;
					dst.costMaxExtra = unitInfo.cost_max_extra;
					dst.view_cost_detail = unitInfo.view_cost_detail;
					// -1 means no leader has been chosen yet for this unit.
					int leaderPosmask = -1;
					foreach(SSvMobileSuitRef MSRef in unitInfo.monster_list) {
						
						SSvMobileSuit msInfo = Array.Find<SSvMobileSuit>(msList, t => t != null && t.uid == MSRef.uid);
						SSvPilot pilotInfo = null;
						if(msInfo != null) {
							pilotInfo = Array.Find<SSvPilot>(pilotList, t => t != null && t.uid == msInfo.ride_puid);
						}

						int LsizeCnt = 0;
						// Bits 0 to 5 of posmask mark the slots that a monster fills. For example,
						// posmask 6 (binary 110) fills slots 1 and 2, and slot 2 gets Lsize2nd
						// because it is the second one counted.
						for(int i=0; i<6; ++i) {
							bool exists = (MSRef.posmask & (1<<i)) != 0;
							if(exists) {
								++LsizeCnt;
								FieldDef.MobileSuit d = dst.mobilesuits[i];
								d.exists = true;
								d.Lsize2nd = LsizeCnt > 1;
								d.mobilesuitID = MSRef.mid;
								if(msInfo != null) {
									d.level = msInfo.lv;
									d.hp = msInfo.cur_hp;

									// モンスターの状態(通信には含まれてないので、モンスターの状態を元に設定).
									d.state = msInfo.view_state;

									d.pilotID = msInfo.ride_pid;
									d.msEnergy = msInfo.stamina;
									// In this path the energy and stamina timing values are set to
									// zero, whereas CreateUnitInfo copies them from the server
									// data.
									d.msEnergyBaseTm = 0;
									d.msEnergyUpSec = 0.0f;
									if(pilotInfo != null) {
										d.pilotStamina = pilotInfo.cur_hp;
										d.pilotStaminaBaseTm = 0;
										d.pilotStaminaUpSec = 0.0f;
									}
								}
								d.uniqueID = MSRef.uid;
							}
						}
						if(msInfo != null) {
							// The leader is the found monster with the smallest posmask. For
							// example, with posmasks 12 and 3 the entry with 3 wins; monsters
							// missing from msList are not considered.
							if(leaderPosmask < 0 || MSRef.posmask < leaderPosmask) {
								// 最もリーダースロットに近い掛け合わせリーダー機体
								dst.leaderMS = msInfo.mid;
								dst.leaderPilot = msInfo.ride_pid;
								leaderPosmask = MSRef.posmask;
							}
						}
					}
					if(unitInfo.supporter != null) {
						dst.supporter.uniqueID = unitInfo.supporter.uid;
						dst.supporter.supporterID = unitInfo.supporter.sid;
						// Supporter stamina is only copied when supporterList is present and
						// contains the supporter's uid; otherwise it keeps its current value.
						if(supporterList != null) {
							SSvSupporter supporter = Array.Find<SSvSupporter>(supporterList, t => {
								return t != null && t.uid == unitInfo.supporter.uid;
							});
							if(supporter != null) {
								dst.supporter.stamina = supporter.stamina;
							}
						}
					}
					dst.siege_m1000 = unitInfo.unit_siege_m1000;
					dst.agility_m1000 = unitInfo.unit_agility_m1000;
					dst.view_state = unitInfo.view_state;
					dst.supporter_cost = unitInfo.supporter_cost;
					m_SortieUnitList.Add(dst);

					// ユニット移動予測リストも構築する
					FieldDef.UnitMovePrediction mov = new FieldDef.UnitMovePrediction();
					mov.unit = dst;
					mov.gridFrom.FieldID = dst.curr_grid.FieldID;
					// Without a target grid, the prediction's destination equals its current grid.
					mov.gridTo.FieldID = targetGrid != null ? targetGrid.FieldID : dst.curr_grid.FieldID;
					mov.needTm = 0;
					mov.state = unitInfo.view_state;
					mov.penaltyRate = 0;

					// 前回の移動予測から待機時間とペナルティを引き継ぐ
					if(inheritMap.ContainsKey(mov.unit.index)) {
						FieldDef.UnitMovePrediction prev = inheritMap[mov.unit.index];
						mov.needTm = prev.needTm;
						mov.penaltyRate = prev.penaltyRate;
					}

					m_UnitMovePredictionList.Add(mov);

					// ユニット移動予測リストを from フィールドで分類する
					if(!m_UnitMovePredictionByFieldID.ContainsKey(mov.gridFrom.FieldID)) {
						m_UnitMovePredictionByFieldID[mov.gridFrom.FieldID] = new List<FieldDef.UnitMovePrediction>();
					}
					m_UnitMovePredictionByFieldID[mov.gridFrom.FieldID].Add(mov);
				}
			}
		}

		FieldUtil.AdjustUnitPriority(m_SortieUnitList);
	}
	/// <summary>
	/// Builds a unit straight from the server's owned-unit record, copying the stamina timing
	/// values and the leader IDs instead of deriving them.
	/// </summary>
	private FieldDef.Unit CreateUnitInfo(SSvFieldMapOwnUnitInfo unitInfo, SSvSupporter[] supporterList)
	{
		FieldDef.Unit unit = new FieldDef.Unit();
		unit.index       = unitInfo.unit_idx;
		unit.name        = unitInfo.unit_name;
		unit.assigned    = unitInfo.active_flg != 0;
		unit.unit_grid.FieldID = unitInfo.unit_field_id;
		unit.slot        = unitInfo.priority;

		unit.curr_grid.FieldID = unitInfo.cur_field_id;
		unit.cost = unitInfo.cost;
		unit.costMax = unitInfo.cost_max;
		unit.costMaxExtra = unitInfo.cost_max_extra;
		unit.view_cost_detail = unitInfo.view_cost_detail;
		if(unitInfo.monster_list != null) {
			foreach(SSvFieldMapUnitMonsterInfo MSInfo in unitInfo.monster_list) {
				int LsizeCnt = 0;
				// Decodes the slots the same way as SetSortieUnit: each set bit among bits 0 to 5
				// fills one slot, and the second and later slots are marked Lsize2nd.
				for(int i=0; i<6; ++i) {
					bool exists = (MSInfo.posmask & (1<<i)) != 0;
					if(exists) {
						++LsizeCnt;
						FieldDef.MobileSuit d = unit.mobilesuits[i];
						d.exists = true;
						d.Lsize2nd = LsizeCnt > 1;
						d.mobilesuitID = MSInfo.monster_id;
						d.level = MSInfo.lv;
						d.hp = MSInfo.hp;
						d.state = MSInfo.monster_view_state;
						d.pilotID = MSInfo.pilot_id;
						d.msEnergy = MSInfo.monster_stamina;
						d.msEnergyBaseTm = MSInfo.monster_stamina_update_tm;
						d.msEnergyUpSec = MSInfo.monster_stamina_up_sec;
						d.pilotStamina = MSInfo.pilot_stamina;
						d.pilotStaminaBaseTm = MSInfo.pilot_stamina_update_tm;
						d.pilotStaminaUpSec = MSInfo.pilot_stamina_up_sec;
						d.uniqueID = MSInfo.monster_uid;
					}
				}
			}
		}
		if(unitInfo.supporter != null) {
			unit.supporter.uniqueID = unitInfo.supporter.uniq_id;
			unit.supporter.supporterID = unitInfo.supporter.supporter_id;
			SSvSupporter supporter = Array.Find<SSvSupporter>(supporterList, t => {
				return t != null && t.uid == unitInfo.supporter.uniq_id;
			});
			if(supporter != null) {
				unit.supporter.stamina = supporter.stamina;
			}
		}
		unit.leaderMS = unitInfo.leader_monster_id;
		unit.leaderPilot = unitInfo.leader_pilot_id;
		unit.siege_m1000 = unitInfo.unit_siege_m1000;
		unit.agility_m1000 = unitInfo.unit_agility_m1000;
		unit.view_state = unitInfo.view_state;
		unit.supporter_cost = unitInfo.supporter_cost;

		return unit;
	}

	protected void SetUnitFieldList(SSvUnitField[] unitFieldList)
	{
		m_UnitFieldList.Clear();
		// Copies the array and then sorts the list by unit_field_id, so lookups and later
		// conversions see the fields in ID order.
		foreach(SSvUnitField src in unitFieldList) {
			m_UnitFieldList.Add(src);
		}
		m_UnitFieldList.Sort(delegate(SSvUnitField x, SSvUnitField y) {
			return x.unit_field_id.CompareTo(y.unit_field_id);
		});
	}
	protected void SetUnitComposeDataModel(SSvFieldMapOwnUnitInfo[] unitList, SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supporterList)
	{
		// Uses the current m_UnitFieldList, so SetUnitFieldList has to run first for the fields to
		// match this response.
		SSvUnitField[] unitFieldList = m_UnitFieldList.ToArray();
		SetUnitComposeDataModel(unitList, unitFieldList, msList, pilotList, supporterList);
	}
	protected void SetUnitComposeDataModel(SSvFieldMapOwnUnitInfo[] unitList, SSvUnitField[] unitFieldList, SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supporterList)
	{
		int unitNum = 0;
		if(unitList != null) {
			unitNum = unitList.Length;
			// Sorts in place by unit_idx; convList[i] then corresponds to the sorted unitList[i],
			// and a null unitList gives an empty array.
			Array.Sort<SSvFieldMapOwnUnitInfo>(unitList, delegate(SSvFieldMapOwnUnitInfo x, SSvFieldMapOwnUnitInfo y) {
				return x.unit_idx.CompareTo(y.unit_idx);
			});
		}
		SSvUnit[] convList = new SSvUnit[unitNum];
		for(int i = 0; i < convList.Length; ++i) {
			SSvFieldMapOwnUnitInfo src = unitList[i];
			// The matching unit field may be null, and it is passed on to the conversion as it is.
			SSvUnitField unitField = Array.Find<SSvUnitField>(unitFieldList, t => t.unit_field_id == src.unit_field_id);
			SSvUnit conv = FieldUtil.CreateSSvUnit_From_SSvFieldMapOwnUnitInfo(src, unitField);
			convList[i] = conv;
		}
		SetUnitComposeDataModel(convList, unitFieldList, msList, pilotList, supporterList);
	}
	protected void SetUnitComposeDataModel(SSvUnit[] unitList, SSvUnitField[] unitFieldList, SSvMobileSuit[] msList, SSvPilot[] pilotList, SSvSupporter[] supporterList)
	{
		List<SSvUnit> unitDataList = new List<SSvUnit>();
		foreach(SSvUnit unit in unitList) {
			// Only the all-units model filters out units without monsters; the per-field grouping
			// below includes every unit.
			if(unit.monster_list != null && unit.monster_list.Length > 0) {
				unitDataList.Add(unit);
			}
		}

		m_UnitComposeDataModel = new UnitComposeDataModel(
			0, 0, 0,
			msList,
			pilotList,
			supporterList,
			unitDataList.ToArray(),
			unitFieldList,
			null,
			WarInfo.ground_type,
			UnitComposeDataModel.Type.Normal,
			0, 0,
			string.Empty, string.Empty,
			0,0L);
		
		// Cleared on every rebuild, so a unit field ID that no longer has units loses its model.
		m_UnitComposeDataModelDictByFieldID.Clear();
		
		// ユニット情報の振り分け
		Dictionary<int, List<SSvUnit>> dictSortList = new Dictionary<int, List<SSvUnit>>();
		foreach(SSvUnit unit in unitList) {
			if(!dictSortList.ContainsKey(unit.unit_fid)) {
				dictSortList[unit.unit_fid] = new List<SSvUnit>();
			}
			dictSortList[unit.unit_fid].Add(unit);
		}
		// ユニットフィールド情報の振り分け
		Dictionary<int, List<SSvUnitField>> dictUnitFilslList = new Dictionary<int, List<SSvUnitField>>();
		foreach(SSvUnitField unitField in unitFieldList) {
			if(!dictUnitFilslList.ContainsKey(unitField.unit_field_id)) {
				dictUnitFilslList[unitField.unit_field_id] = new List<SSvUnitField>();
			}
			dictUnitFilslList[unitField.unit_field_id].Add(unitField);
		}
		// One model is built per unit_fid that appears among the units. Each model gets the unit
		// fields with that ID, or null when none exist, and fields without units get no model.
		foreach(int unitFieldID in dictSortList.Keys) {
			m_UnitComposeDataModelDictByFieldID[unitFieldID] = new UnitComposeDataModel(
				0, 0, 0,
			    msList,
			    pilotList,
			    supporterList,
			    dictSortList[unitFieldID].ToArray(),
			    dictUnitFilslList.ContainsKey(unitFieldID) ? dictUnitFilslList[unitFieldID].ToArray() : null,
			    null,
			    WarInfo.ground_type,
			    UnitComposeDataModel.Type.Normal,
			    0, 0,
			    string.Empty, string.Empty,
			    0,0L);
		}
	}

	// ----- 一時的に更新備忘録 -----

	protected void UpdateSortieListByAssignInfo(SSvFieldUnitAssignInfo[] assignList)
	{
		foreach(SSvFieldUnitAssignInfo assign in assignList) {
			// Units whose index is not found in the sortie list or the predictions are skipped;
			// matching entries get the new field ID and active flag.
			FieldDef.Unit unit = m_SortieUnitList.Find(t => t.index == assign.unit_idx);
			if(unit != null) {
				unit.unit_grid.FieldID = assign.unit_field_id;
				unit.assigned = assign.flag_active != 0;
			}
			FieldDef.UnitMovePrediction mov = m_UnitMovePredictionList.Find(t => t.unit.index == assign.unit_idx);
			if(mov != null) {
				mov.unit.unit_grid.FieldID = assign.unit_field_id;
				mov.unit.assigned = assign.flag_active != 0;
			}
		}
	}
}
