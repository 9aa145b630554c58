/*
 * Holds the game's master data tables as static arrays that other code fills through setters or
 * properties and reads through lookup methods; the state is shared by every caller. Most lookups
 * scan their array linearly with Array.Find or FindAll on one key field. They return null, or a
 * value such as -1, 0 or an empty string, when nothing matches. Some lookups guard against a table
 * that was never set, while others need it assigned first. The colony helpers chain together:
 * level rows come from the tile table, next-level and max-level walks follow single rebuild links,
 * and the unlock summary combines the build-number table with tile groups.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

//! データコンテクスト
// マスタデータを参照システム.
public class DataContext
{
    /// <summary>
    /// Null until some caller assigns it; this class stores it as a plain string without parsing
    /// it.
    /// </summary>
    public static string clDataVer = null;		// クライアントマスタデータのバージョン.
    public static string svDataVer = null;		// サーバマスターデータのバージョン.

	// ヘルプ文章一覧.
	private static SSvHelpUrl[] help_url_list = null;
	/// <summary>
	/// Assigning stores the array reference, not a copy, so later edits to the caller's array show
	/// through every lookup.
	/// </summary>
	public static SSvHelpUrl[] helpUrlList {
		set { help_url_list = value; }
		get { return help_url_list; }
	}
	// ヘルプ文章取得.
	public static string GetHelpUrl(int type)
	{
		// A table that has not arrived yet and a type with no entry both give null.
		if (help_url_list == null) {
			return null;
		}
		// If several entries share a type, the first in array order wins.
		SSvHelpUrl help = System.Array.Find<SSvHelpUrl>(help_url_list, delegate(SSvHelpUrl t) { return t.type == type; });
		return (help != null ? help.url : null);
	}

    // 戦艦情報一覧.
    private static SSvBattleShipBaseData[] _battleship_array = null;
    /// <summary>
    /// Shares its backing field with SetBattleShipBaseData, so either path replaces the whole
    /// table.
    /// </summary>
    public static SSvBattleShipBaseData[] battleship_array
    {
        set { _battleship_array = value; }
        get { return _battleship_array; }
    }
    // 戦艦情報取得.
    public static SSvBattleShipBaseData GetBattleShipBaseData(int id)
    {
        // Same null-guarded linear lookup as GetHelpUrl; a missing table or an unknown id both
        // give null.
        if (_battleship_array == null) {
            return null;
        }
        return System.Array.Find<SSvBattleShipBaseData>(_battleship_array, delegate(SSvBattleShipBaseData t) { return t.id == id; });
    }
    // 戦艦マスターデータ設定.
    public static void SetBattleShipBaseData(SSvBattleShipBaseData[] basedata)
    {
        _battleship_array = basedata;
    }

    // サポーターデータ
    private static SSvSupporterBaseData[] supporter_array = null;
    // サポーターデータ情報取得.
    public static SSvSupporterBaseData GetSupporterBaseData(int id)
    {
        if (supporter_array == null) {
            return null;
        }
        return System.Array.Find<SSvSupporterBaseData>(supporter_array, delegate(SSvSupporterBaseData t) { return t.id == id; });
    }
    /// <summary>
    /// Stores the reference as given, with no copy, sort or validation; passing null makes later
    /// lookups return null through the guard.
    /// </summary>
    public static void SetSupporterBaseData(SSvSupporterBaseData[] basedata)
    {
        supporter_array = basedata;
    }

    // サポーターコマンドデータ
    private static SSvSupporterSkillBaseData[] supporter_command_array = null;
    // サポーターコマンドデータ情報取得.
    public static SSvSupporterSkillBaseData GetSupporterSkillBaseData(int id)
    {
        if (supporter_command_array == null) {
            return null;
        }
        return System.Array.Find<SSvSupporterSkillBaseData>(supporter_command_array, delegate(SSvSupporterSkillBaseData t) { return t.id == id; });
    }
	public static void SetSupporterSkillBaseData(SSvSupporterSkillBaseData[] basedata)
    {
        supporter_command_array = basedata;
    }

    //モビルスーツデータ
    private static SSvMobileSuitBaseData[] mobilesuit_array = null;
    public static SSvMobileSuitBaseData GetMobileSuitBaseData(int id)
    {
        if (mobilesuit_array == null)
        {
            return null;
        }
        return Array.Find<SSvMobileSuitBaseData>(mobilesuit_array, delegate(SSvMobileSuitBaseData t) { return t.id == id; });
    }
    public static void SetMobileSuitBaseData(SSvMobileSuitBaseData[] basedata)
    {
        mobilesuit_array = basedata;
    }
    //モビルスーツスキルデータ
    private static SSvMobileSuitSkillBaseData[] mobilesuit_skill_array = null;
    public static SSvMobileSuitSkillBaseData GetMobileSuitSkillBaseData(int id)
    {
        if (mobilesuit_skill_array == null)
        {
            return null;
        }
        return Array.Find<SSvMobileSuitSkillBaseData>(mobilesuit_skill_array, delegate(SSvMobileSuitSkillBaseData t) { return t.id == id; });
    }
    public static void SetMobileSuitSkillBaseData(SSvMobileSuitSkillBaseData[] basedata)
    {
        mobilesuit_skill_array = basedata;
    }
    //パイロットデータ
    private static SSvPilotBaseData[] pilot_array = null;
    public static SSvPilotBaseData GetPilotBaseData(int id)
    {
        if (pilot_array == null)
        {
            return null;
        }
        return Array.Find<SSvPilotBaseData>(pilot_array, delegate(SSvPilotBaseData t) { return t.id == id; });
    }
    public static void SetPilotBaseData(SSvPilotBaseData[] basedata)
    {
        pilot_array = basedata;
    }
    //パイロット基礎能力データ
    private static SSvPilotAbilityBaseData[] pilot_ability_array = null;
    public static SSvPilotAbilityBaseData GetPilotAbilityBaseData(int id)
    {
        if (pilot_ability_array == null)
        {
            return null;
        }
        return Array.Find<SSvPilotAbilityBaseData>(pilot_ability_array, delegate(SSvPilotAbilityBaseData t) { return t.id == id; });
    }
    public static void SetPilotAbilityBaseData(SSvPilotAbilityBaseData[] basedata)
    {
        pilot_ability_array = basedata;
    }

	// 所属国データ.
	private static SSvNationBaseData[] nation_array = null;
	/// <summary>
	/// Indexes by position in the array, not by id; an index below zero or past the end gives null.
	/// The table must already be set, because Length is read without a null check.
	/// </summary>
	public static SSvNationBaseData GetNationBaseDataIndex(int idx)
	{
		if (0 > idx || idx >= nation_array.Length) {
			return null;
		}
		return nation_array[idx];
	}
	public static SSvNationBaseData GetNationBaseData(int id)
	{
		// Unlike the guarded lookups above, this passes nation_array straight to Array.Find, which
		// throws ArgumentNullException on a null array, so SetNationBaseData must run first.
		return Array.Find<SSvNationBaseData>(nation_array, delegate(SSvNationBaseData t) { return t.id == id; });
	}
	public static void SetNationBaseData(SSvNationBaseData[] basedata)
	{
		nation_array = basedata;
	}
	// 所属国追加データ.
	public static SSvNationBaseDetailData GetNationBaseData(int id, int detail)
	{
		// Overload keyed on nation id plus a detail id inside that nation's detail array.
		SSvNationBaseData nation = System.Array.Find<SSvNationBaseData>(nation_array, delegate(SSvNationBaseData t) { return t.id == id; });
		if (nation != null && nation.detail != null) {
			SSvNationBaseDetailData det = System.Array.Find<SSvNationBaseDetailData>(nation.detail, delegate(SSvNationBaseDetailData t) { return t.detail_id == detail; });
			if (det != null) {
				return det;
			}
			// When the nation exists but no detail_id equals detail, the first entry of the
			// nation's detail array is returned as a default instead of null.
			return nation.detail[0];
		}
		// Null only when the nation is unknown or its detail array is null.
		return null;
	}

	// 所属国顔データ.
	private static SSvNationFaceBaseData[] nation_face_array = null;
	public static SSvNationFaceBaseData GetNationFaceBaseData(int id)
	{
		// Needs nation_face_array set; there is no null guard here.
		return Array.Find<SSvNationFaceBaseData>(nation_face_array, delegate(SSvNationFaceBaseData t) { return t.id == id; });
	}
	public static void SetNationFaceBaseData(SSvNationFaceBaseData[] basedata)
	{
		nation_face_array = basedata;
	}

    // 種族データ.
    private static SSvRaceBaseData[] race_array = null;
    public static SSvRaceBaseData GetRaceBaseData(int id) {
        return System.Array.Find<SSvRaceBaseData>(race_array, delegate(SSvRaceBaseData t) { return t.id == id; });
    }
    public static void SetRaceBaseData(SSvRaceBaseData[] basedata) 
    {
        race_array = basedata;
    }

	// アンロックデータ.
	private static SSvSimLevelUnlockBaseData[] _unlockInfo = null;
	public static SSvSimLevelUnlockBaseData[] unlockInfo
	{
		set { _unlockInfo = value; }
		get { return _unlockInfo; }
	}
	/// <summary>
	/// Matches the row's level field against the sbyte level; _unlockInfo must be set.
	/// </summary>
	public static SSvSimLevelUnlockBaseData GetSimLevelUnlockData(sbyte level)
	{
		return System.Array.Find<SSvSimLevelUnlockBaseData>(_unlockInfo, delegate(SSvSimLevelUnlockBaseData t) { return t.level == level; });
	}

	// コロニー施設データ.
	private static SSvTownTileBaseData[] _colonyBuilding = null;
	public static SSvTownTileBaseData[] colonyBuilding
	{
		set { _colonyBuilding = value; }
		get { return _colonyBuilding; }
	}
	public static SSvTownTileBaseData GetColonyBldgData(short id)
	{
		return System.Array.Find<SSvTownTileBaseData>(_colonyBuilding, delegate(SSvTownTileBaseData t) { return t.id == id; });
	}
	/// <summary>
	/// FindAll gives an empty array rather than null when no tile has the group, so
	/// GetColonyUnlockBldg can loop over the result directly.
	/// </summary>
	public static SSvTownTileBaseData[] GetColonyBldgs(int group)
	{
		return System.Array.FindAll<SSvTownTileBaseData>(_colonyBuilding, delegate(SSvTownTileBaseData t) { return t.group == group; });
	}
	public static SSvTownTileLevel GetColonyBldgLevelData(SSvTownTileBaseData bldg, sbyte level)
	{
		// Level rows live inside the tile record. A null tile short-circuits, so the short-id
		// overload below can pass an unknown id through and get null.
		if (bldg == null) {
			return null;
		}
		return System.Array.Find<SSvTownTileLevel>(bldg.level, delegate(SSvTownTileLevel t) { return t.level == level; });
	}
	public static SSvTownTileLevel GetColonyBldgLevelData(short id, sbyte level)
	{
		return GetColonyBldgLevelData(GetColonyBldgData(id), level);
	}
	/// <summary>
	/// The next step for a tile at a level. If that row is not flagged max, it returns level+1 of
	/// the same tile. If it is flagged max, it returns level 1 of the tile it rebuilds into, but
	/// only when GetColonyRebuild finds exactly one option. Example: tile 5 at non-max level 3
	/// gives tile 5 level 4. At max with one rebuild to tile 9, it gives tile 9 level 1.
	/// </summary>
	public static SSvTownTileLevel GetColonyBldgNextLevelData(short id, sbyte level)
	{
		SSvTownTileLevel data = GetColonyBldgLevelData(id, level);
		if (data == null) {
			return null;
		}
		if (0 != data.is_level_max) {
			SSvTownRebuild rebuild = GetColonyRebuild(id);
			if (rebuild != null) {
				return GetColonyBldgLevelData(rebuild.rebuild_tile_id, 1);
			}
		} else {
			return GetColonyBldgLevelData(id, (sbyte)(level+1));
		}
		// Reached when a max-level row has no single rebuild target; null then marks the end of
		// the chain.
		return null;
	}
	/// <summary>
	/// Same rules as the id overload, but it starts from rows the caller already holds. bldg must
	/// be non-null whenever lv is, since bldg.id is read.
	/// </summary>
	public static SSvTownTileLevel GetColonyBldgNextLevelData(SSvTownTileBaseData bldg, SSvTownTileLevel lv)
	{
		if (lv == null) {
			return null;
		}
		if (0 != lv.is_level_max) {
			SSvTownRebuild rebuild = GetColonyRebuild(bldg.id);
			if (rebuild != null) {
				return GetColonyBldgLevelData(rebuild.rebuild_tile_id, 1);
			}
		} else {
			return GetColonyBldgLevelData(bldg.id, (sbyte)(lv.level+1));
		}
		return null;
	}
	/// <summary>
	/// Walks from level 1 of bldg along level+1 steps and single rebuild links until a lookup
	/// yields null, then returns the last row reached. Example: tile 5 has levels 1 to 3, level 3
	/// is flagged max, and there is one rebuild to tile 9 with levels 1 and 2; the result is tile 9
	/// level 2.
	/// </summary>
	public static SSvTownTileLevel GetColonyBldgMaxLevelData(SSvTownTileBaseData bldg)
	{
		SSvTownTileLevel tail = GetColonyBldgLevelData(bldg.id, 1);
		SSvTownTileLevel next = tail;
		SSvTownTileBaseData bldgNext = bldg;
		// tail always holds the last non-null row, so the loop's final null result is never
		// returned in its place.
		while (next != null) {
			tail = next;
			if (0 != next.is_level_max) {
				SSvTownRebuild rebuild = GetColonyRebuild(bldgNext.id);
				if (rebuild != null) {
					// bldgNext tracks which tile the current row belongs to, so the next rebuild
					// lookup uses the rebuilt tile's id and not the starting one.
					bldgNext = GetColonyBldgData(rebuild.rebuild_tile_id);
					next = GetColonyBldgLevelData(bldgNext, 1);
				} else {
					next = null;
				}
			} else {
				next = GetColonyBldgLevelData(bldgNext.id, (sbyte)(next.level+1));
			}
		}
		return tail;
	}
	public static string GetColonyBldgName(short id)
	{
		SSvTownTileBaseData bldg = GetColonyBldgData(id);
		if (bldg == null) {
			return null;
		}
		return bldg.name;
	}
	/// <summary>
	/// Maps category codes 0 to 3 to localized button labels; any other value gives null.
	/// </summary>
	public static string GetColonyBldgCategoryName(sbyte category)
	{
		switch(category) {
		case 0: // 生産施設.
			return Localization.instance.Get("COLONY_BUTTON_PRODUCTIO_SYSTEM");
		case 1: // 軍事施設 I.
			return Localization.instance.Get("COLONY_BUTTON_MILITARY_SYSTEM_1");
		case 2: // 軍事施設 II.
			return Localization.instance.Get("COLONY_BUTTON_MILITARY_SYSTEM_2");
		case 3: // その他.
			return Localization.instance.Get("COLONY_BUTTON_OTHER");
		}
		return null;
	}

	// コロニー障害物データ.
	private static SSvTownObstacleBaseData[] _colonyObstacle = null;
	public static SSvTownObstacleBaseData[] colonyObstacle
	{
		set { _colonyObstacle = value; }
		get { return _colonyObstacle; }
	}
	public static SSvTownObstacleBaseData GetColonyObstacleData(short id)
	{
		// Keyed on tile_id, not on an id field.
		return System.Array.Find<SSvTownObstacleBaseData>(_colonyObstacle, delegate(SSvTownObstacleBaseData t) { return t.tile_id == id; });
	}
	/// <summary>
	/// Two steps: the obstacle record by tile id, then the entry whose tile_level equals level;
	/// null if either step misses.
	/// </summary>
	public static SSvTownObstacle GetColonyObstacleData(short id, sbyte level)
	{
		SSvTownObstacleBaseData data = GetColonyObstacleData(id);
		if (data == null) {
			return null;
		}
		return System.Array.Find<SSvTownObstacle>(data.level, delegate(SSvTownObstacle t) { return t.tile_level == level; });
	}

	// コロニー再建築データ.
	private static SSvTownRebuildBaseData[] _colonyRebuild = null;
	public static SSvTownRebuildBaseData[] colonyRebuild
	{
		set { _colonyRebuild = value; }
		get { return _colonyRebuild; }
	}
	public SSvTownRebuildBaseData[] town_rebuild;
	/// <summary>
	/// Keyed on tile_id; GetColonyRebuildArray and GetColonyRebuild both start from this lookup.
	/// </summary>
	public static SSvTownRebuildBaseData GetColonyRebuildData(short id)
	{
		return System.Array.Find<SSvTownRebuildBaseData>(_colonyRebuild, delegate(SSvTownRebuildBaseData t) { return t.tile_id == id; });
	}
	public static SSvTownRebuild[] GetColonyRebuildArray(short id)
	{
		SSvTownRebuildBaseData data = GetColonyRebuildData(id);
		if (data == null) {
			return null;
		}
		return data.rebuild;
	}
	/// <summary>
	/// Returns a rebuild only when the tile has exactly one option. None or several give null, so
	/// the next-level and max-level walks treat such tiles as the end of their chain.
	/// </summary>
	public static SSvTownRebuild GetColonyRebuild(short id)
	{
		SSvTownRebuildBaseData data = GetColonyRebuildData(id);
		if (data == null) {
			return null;
		}
		if (data.rebuild == null || data.rebuild.Length != 1) {
			return null;
		}
		return data.rebuild[0];
	}

	// コロニー開放段階データ.
	private static SSvTownTileBuildNumBaseData[] _colonyBuildNum = null;
	public static SSvTownTileBuildNumBaseData[] colonyBuildNum
	{
		set { _colonyBuildNum = value; }
		get { return _colonyBuildNum; }
	}
	/// <summary>
	/// For a rank about to be reached, pairs each affected tile with a flag and a count of builds
	/// added. The flag is true when the tile itself unlocks at that rank and false when it only
	/// gains extra builds. Tiles whose is_build is 0 are skipped throughout, and _colonyBuildNum
	/// must be set.
	/// </summary>
	public static List<Tuple<SSvTownTileBaseData, bool, int>> GetColonyUnlockBldg(int next_sim_rank)
	{
		Dictionary<SSvTownTileBaseData, Tuple<bool, int>> dic = new Dictionary<SSvTownTileBaseData, Tuple<bool, int>>();
		for (int j = 0; j < _colonyBuildNum.Length; j++) {
			SSvTownTileBuildNumBaseData buildNum = _colonyBuildNum[j];
			SSvTownTileBaseData[] bldgs = GetColonyBldgs(buildNum.tile_group_id);
			for (int i = 0; i < bldgs.Length; i++) {
				// First pass: a tile that unlocks exactly at next_sim_rank gets the build_max of
				// the first bracket whose sim_rank_max is at least that rank. The break makes sure
				// only one bracket is counted.
				if (bldgs[i].unlock_level == next_sim_rank) {
					if (bldgs[i].is_build == 0) {
						continue;
					}
					for (int num = 0; num < buildNum.list.Length; num++) {
						if (next_sim_rank > buildNum.list[num].sim_rank_max) {
							continue;
						}
						if (!dic.ContainsKey(bldgs[i])) {
							dic.Add(bldgs[i], new Tuple<bool, int>(true, 0));
						}
						// The tuple held by the dictionary is changed in place with no write-back,
						// so a tile met again through another row keeps accumulating.
						Tuple<bool, int> data = dic[bldgs[i]];
						data.Item2 += buildNum.list[num].build_max;
						break;
					}
				}
			}
			// Second pass: finds the bracket that ended at the previous rank and, if a later
			// bracket exists, adds the rise in build_max to every buildable tile in the group.
			// Example: brackets {sim_rank_max 4, build_max 2} and {9, 3} with next_sim_rank 5 give
			// +1 to each tile. A tile unlocking at 5 also got 3 in the first pass, so it ends with
			// 4 and flag true.
			for (int num = 0; num < buildNum.list.Length; num++) {
				if (buildNum.list[num].sim_rank_max != next_sim_rank-1) {
					continue;
				}
				int next_num = num + 1;
				if (next_num >= buildNum.list.Length) {
					continue;
				}
				for (int change = 0; change < bldgs.Length; change++) {
					if (bldgs[change].is_build == 0) {
						continue;
					}
					if (!dic.ContainsKey(bldgs[change])) {
						// A new entry gets false only when the first pass has not already added
						// the tile, so an earlier true flag survives.
						dic.Add(bldgs[change], new Tuple<bool, int>(false, 0));
					}
					Tuple<bool, int> data = dic[bldgs[change]];
					data.Item2 += buildNum.list[next_num].build_max - buildNum.list[num].build_max;
				}
			}
		}
		// List order follows the dictionary's enumeration, not the table order.
		List<Tuple<SSvTownTileBaseData, bool, int>> list = new List<Tuple<SSvTownTileBaseData, bool, int>>();
		foreach(KeyValuePair<SSvTownTileBaseData, Tuple<bool, int>> kvp in dic) {
			list.Add(new Tuple<SSvTownTileBaseData, bool, int>(kvp.Key, kvp.Value.Item1, kvp.Value.Item2));
		}
		dic.Clear();
		return list;
	}

	// コロニー資源評価データ.
	private static SSvProductGradeBaseData[] _productGrade = null;
	public static SSvProductGradeBaseData[] productGrade
	{
		set { _productGrade = value; }
		get { return _productGrade; }
	}
	public static SSvProductGradeBaseData GetProductGrade(sbyte product_icon)
	{
		return System.Array.Find<SSvProductGradeBaseData>(_productGrade, delegate(SSvProductGradeBaseData t) { return t.product_icon == product_icon; });
	}
	public static SSvProductGrade[] GetProductGradeList(sbyte product_icon)
	{
		SSvProductGradeBaseData data = GetProductGrade(product_icon);
		if (data == null) {
			return null;
		}
		return data.grade_list;
	}
	/// <summary>
	/// Picks the first grade in list order whose range holds value. product_min at or below 0 means
	/// no lower bound, and product_max at or below 0 means no upper bound. Example: grades {0,100}
	/// and {101,0} with value 150; the first fails because 100 &lt; 150, and the second matches.
	/// Null when the icon is unknown or no range fits.
	/// </summary>
	public static SSvProductGrade GetProductGrade(sbyte product_icon, int value)
	{
		SSvProductGrade[] list = GetProductGradeList(product_icon);
		if (list == null) {
			return null;
		}
		for (int i = 0; i < list.Length; i++) {
			if (list[i].product_min <= 0) {
				if (list[i].product_max <= 0 || list[i].product_max >= value) {
					return list[i];
				}
			} else {
				if (list[i].product_min <= value) {
					if (list[i].product_max <= 0 || list[i].product_max >= value) {
						return list[i];
					}
				}
			}
		}
		return null;
	}

	// コンボランクデータ.
	private static SSvComboBonusRankBaseData[] _comboBonus = null;
	public static SSvComboBonusRankBaseData[] comboBonus
	{
		set { _comboBonus = value; }
		get { return _comboBonus; }
	}
	public static SSvComboBonusRankBaseData GetComboRank(sbyte combo_level)
	{
		return System.Array.Find<SSvComboBonusRankBaseData>(_comboBonus, delegate(SSvComboBonusRankBaseData t) { return t.combo_level == combo_level; });
	}

	/// <summary>
	/// Treats each row's need_gauge_next as the width of that rank's band and adds the widths in
	/// table order to find the band holding gauge_value. Example: widths 10, 20 and 30 for combo
	/// levels 1 to 3, gauge 25. After row one, Item3 is 10 and Item2 becomes 10. At row two, Item3
	/// is 30 &gt; 25, so the result is (2, 10, 30, 20).
	/// </summary>
	public static Tuple<int, int, int, int> GetRankGauge(int gauge_value)
	{
		// Item1: コンボレベル.
		// Item2: 1つ前のランクの必要ゲージ量.
		// Item3: 次のランクの必要ゲージ量.
		// Item4: 次のランクの差分ゲージ量.
		Tuple<int, int, int, int> result = new Tuple<int, int, int, int>(0, 0, 0, 0);
		for (int rank = 0; rank < _comboBonus.Length; rank++) {
			SSvComboBonusRankBaseData row = _comboBonus[rank];
			// Null rows add nothing to either running total.
			if (row == null) {
				continue;
			}
			result.Item3 += row.need_gauge_next;
			if (gauge_value < result.Item3) {
				result.Item1 = row.combo_level;
				result.Item4 = row.need_gauge_next;
				return result;
			} else {
				result.Item2 += row.need_gauge_next;
			}
		}
		// Gauge at or past the sum of all bands: gives the last row's combo level, Item4 0, and
		// Item2 equal to Item3 as the full total. The table must be non-empty, since its last
		// element is indexed directly.
		result.Item1 = _comboBonus[_comboBonus.Length-1].combo_level;
		result.Item4 = 0;
		return result;
	}
	
	// 補給キャンプ管理データ.
	private static SSvSupplyCampLevelBaseData[] supplycamp_evel_array = null;
	// 補給キャンプデータ情報取得.
	public static SSvSupplyCampLevelBaseData GetSupplyCampLevelData(int level)
	{
		// Matches on level; supplycamp_evel_array must be set.
		return System.Array.Find<SSvSupplyCampLevelBaseData>(supplycamp_evel_array, delegate(SSvSupplyCampLevelBaseData t) { return t.level == level; });
	}
	public static void SetSupplyCampLevelData(SSvSupplyCampLevelBaseData[] basedata)
	{
		supplycamp_evel_array = basedata;
	}


	// アイテムデータ名取得.
	public static string GetItemName(int id)
	{
		// Names come only from the consumable table through GetConsumeItem; an unknown id gives
		// null.
		SSvConsumeItemBaseData row = GetConsumeItem(id);
		if (row != null) {
			return row.name;
		}
		return null;
	}
	
	// シンプラアイテムマスターデータ.
	private static SSvConsumeItemBaseData[] _consumeItem = null;
	public static SSvConsumeItemBaseData[] consumeItem
	{
		set { _consumeItem = value; }
		get { return _consumeItem; }
	}
	public static SSvConsumeItemBaseData GetConsumeItem(int id)
	{
		return System.Array.Find<SSvConsumeItemBaseData>(_consumeItem, delegate(SSvConsumeItemBaseData t) { return t.id == id; });
	}

	// 装備アイテムマスターデータ.
	private static SSvEquipmentBaseData[] _equipmentItem = null;
	public static SSvEquipmentBaseData[] equipmentItem
	{
		set { _equipmentItem = value; }
		get { return _equipmentItem; }
	}
	public static SSvEquipmentBaseData GetEquipmentItem(int id)
	{
		return System.Array.Find<SSvEquipmentBaseData>(_equipmentItem, delegate(SSvEquipmentBaseData t) { return t.id == id; });
	}
	
	// サポーター基礎経験値.
	public static SSvSupporterExpBase[] SupporterExpBaseData { get; set; }
	// サポーター次の経験値取得.
	public static int GetSupporterNeedExpData(int lv)
	{
		// -1 marks both a missing table and a missing level, so callers can tell absence from a
		// real requirement of 0.
		if (SupporterExpBaseData != null) {
			SSvSupporterExpBase exp = System.Array.Find<SSvSupporterExpBase>(SupporterExpBaseData, delegate(SSvSupporterExpBase t) { return t.lv == lv; });
			return (exp != null ? exp.need_exp : -1);
			
		}
		return -1;
	}
	// サポーター現在の経験値取得.
	public static int GetSupporterNowExpData(int lv)
	{
		// Same -1 rule as GetSupporterNeedExpData, returning now_exp instead.
		if (SupporterExpBaseData != null) {
			SSvSupporterExpBase exp = System.Array.Find<SSvSupporterExpBase>(SupporterExpBaseData, delegate(SSvSupporterExpBase t) { return t.lv == lv; });
			return (exp != null ? exp.now_exp : -1);
			
		}
		return -1;
	}

	// スキル
	// スキルマスタデータ
	// グロウレートデータ
	public static SSvSkillGrowBaseData[] SkillGrowBaseData { get; set; }
	// グロウレートデータセル配列
	public static SSvSkillGrowBaseDataCell[] GetSkillGrowBaseDataCellList(int card_type, int grow_type)
	{
		// 指定カードのテーブル
		if (SkillGrowBaseData != null) {
			// First finds the sheet set for card_type, then the sheet for grow_type inside it, and
			// returns that sheet's cell array. Null if the table, card type or grow type is
			// missing.
			SSvSkillGrowBaseData basedata = System.Array.Find<SSvSkillGrowBaseData>(SkillGrowBaseData, delegate(SSvSkillGrowBaseData t) {
		        return t.card_type == card_type; } );
			if (basedata != null) {
				// 指定グロウ種別に係数
				SSvSkillGrowBaseDataSheet listData = System.Array.Find<SSvSkillGrowBaseDataSheet>(basedata.array, delegate(SSvSkillGrowBaseDataSheet t) {
			        return t.growtype == grow_type; } );
				if (listData != null) {
					return listData.array;
				}
			}
		}
		return null;
	}
	// 指定した強化レベル未満の累計値を取得
	// growTable	: サーバから配信された補正値のSSvSkillGrowBaseDataCell[]を指定してください。
	// lv		: 補正値取得するスキルの強化段階。
	public static int GetSkillGrowExpBase(SSvSkillGrowBaseDataCell[] growTable, int lv)
	{
		// Adds need_exp over every cell with cur_lv below lv, whatever the array order. Example:
		// cells for levels 1, 2 and 3 needing 10, 20 and 30 with lv 3 give 30, and lv 1 gives 0. A
		// null table gives 0.
		int ret = 0;
		if (growTable != null) {
			for (int i=0; i<growTable.Length; i++) {
				SSvSkillGrowBaseDataCell cell = growTable[i];
				if (cell.cur_lv < lv) {
					ret += cell.need_exp;
				}
			}
		}
		return ret;
	}
	// 指定した強化レベルの最大値を取得
	// growTable	: サーバから配信された補正値のSSvSkillGrowBaseDataCell[]を指定してください。
	// lv		: 強化段階。
	public static int GetSkillGrowExpMax(SSvSkillGrowBaseDataCell[] growTable, int lv)
	{
		// lv of 0 or less, a null table or a missing level all give 0.
		if (growTable != null && 0 < lv) {
			SSvSkillGrowBaseDataCell cell = System.Array.Find<SSvSkillGrowBaseDataCell>(growTable, delegate(SSvSkillGrowBaseDataCell t) { return t.cur_lv == lv; });
			return (cell != null ? cell.need_exp : 0);
		}
		return 0;
	}
	// レアリティによる補正値データ
	public static SSvSkillGrowValueBaseData[] SkillGrowRarityBaseData { get; set; }
	// レアリティによる補正値取得
	public static int GetSkillGrowExp(int type, int rarity)
	{
		// 指定カードのテーブル
		SSvSkillGrowValueBaseData baseData = System.Array.Find<SSvSkillGrowValueBaseData>(SkillGrowRarityBaseData, delegate(SSvSkillGrowValueBaseData t) {
	        return t.cardtype == type; } );
		// SkillGrowRarityBaseData must be assigned before this call, because the search above has
		// no null guard. An unknown card type or rarity gives a bonus of 0.
		if (baseData == null) {
			return 0;
		}
		// 指定レアリティの係数.
		SSvSkillGrowRarityBaseData rarityData = System.Array.Find<SSvSkillGrowRarityBaseData>(baseData.array, delegate(SSvSkillGrowRarityBaseData t) {
	        return t.rarity == rarity; } );
		if (rarityData == null) {
			return 0;
		}
		return rarityData.bonus;
	}
	// スキル習得率係数
	public static SSvSkillLearnRateBaseData[] SkillLearnRateBaseData { get; set; }
	// スキル成長素材係数
	public static SSvSkillGrowMaterialBaseData[] SkillGrowMaterialBaseData { get; set; }


	// プレイヤーアイコンリスト.
    private static SSvPlayerIconBaseData[] player_icon_array = null;
	public static SSvPlayerIconBaseData GetPlayerIconBaseData(int category)
	{
		// Needs player_icon_array set; matches the first row whose category equals the argument.
		return System.Array.Find<SSvPlayerIconBaseData>(player_icon_array, delegate (SSvPlayerIconBaseData t) { return t.category == category; });
	}
	public static SSvPlayerIconItem GetPlayerIcon(int id, int category)
	{
		SSvPlayerIconBaseData data = GetPlayerIconBaseData(category);
		// The category must exist, because the category row's icon_list is read without a null
		// check.
		return System.Array.Find<SSvPlayerIconItem>(data.icon_list, delegate (SSvPlayerIconItem i) { return i.id == id; });
	}
	/// <summary>
	/// Searches categories in array order, so an id present in two categories resolves to the
	/// earlier one.
	/// </summary>
	public static SSvPlayerIconItem GetPlayerIcon(int id)
	{
		for (int i = 0; i < player_icon_array.Length; i++) {
			SSvPlayerIconBaseData data = player_icon_array[i];
			SSvPlayerIconItem row = System.Array.Find<SSvPlayerIconItem>(data.icon_list, delegate (SSvPlayerIconItem t) { return t.id == id; });
			if (row != null) {
				return row;
			}
		}
		return null;
	}
	public static string GetPlayerNationIconName(int nation_id)
	{
		SSvPlayerIconBaseData data = GetPlayerIconBaseData((int)CommonDefine.PlayerIconCategory.NATION);
		// Matches icon ids by id modulo 10000, so ids 10003 and 20003 would both match nation 3,
		// with the first in the list winning. No match gives string.Empty, not null.
		SSvPlayerIconItem row = System.Array.Find<SSvPlayerIconItem>(data.icon_list, delegate (SSvPlayerIconItem i) { return (i.id % 10000) == nation_id; });
		if (row == null) {
			return string.Empty;
		}
		return row.pic_id;
	}
    public static void SetPlayerIconBaseData(SSvPlayerIconBaseData[] basedata)
    {
        player_icon_array = basedata;
    }

	// 称号マスターデータ.
	private static SSvFavoriteTitleBaseData[] favorite_title_array = null;
	/// <summary>
	/// Exposes the stored array reference itself, so callers can see and change the live table.
	/// </summary>
	public static SSvFavoriteTitleBaseData[] GetFavoriteTitleBaseDataArray { get { return favorite_title_array; } }
	public static SSvFavoriteTitleBaseData GetFavoriteTitleBaseData(int id)
	{
		return System.Array.Find<SSvFavoriteTitleBaseData>(favorite_title_array, delegate(SSvFavoriteTitleBaseData t) { return t.id == id; });
	}
	public static void SetFavoriteTitleBaseData(SSvFavoriteTitleBaseData[] basedata)
	{
		favorite_title_array = basedata;
	}

	// お気に入り称号マスターデータ.
	private static SSvFavoriteCharaTitleBaseData[] favorite_chara_title_array = null;
	public static SSvFavoriteCharaTitleBaseData[] GetFavoriteCharaTitleBaseDataArray { get { return favorite_chara_title_array; } }
	public static SSvFavoriteCharaTitleBaseData GetFavoriteCharaTitleBaseData(int id)
	{
		return System.Array.Find<SSvFavoriteCharaTitleBaseData>(favorite_chara_title_array, delegate(SSvFavoriteCharaTitleBaseData t) { return t.id == id; });
	}
	public static void SetFavoriteCharaTitleBaseData(SSvFavoriteCharaTitleBaseData[] basedata)
	{
		favorite_chara_title_array = basedata;
	}

	// お気に入りキャラマスターデータ.
	private static SSvFavoriteCharaBaseData[] favorite_chara_array = null;
	public static SSvFavoriteCharaBaseData GetFavoriteCharaBaseData(int id, int category)
	{
		// Both id and chara_category must match.
		return System.Array.Find<SSvFavoriteCharaBaseData>(favorite_chara_array, delegate(SSvFavoriteCharaBaseData t) { return t.id == id && t.chara_category == category; });
	}
	public static SSvFavoriteCharaBaseData[] GetFavoriteCharaBaseDataAllay(int title_id, int category)
	{
		// Every entry with the given title and category; an empty array when none match.
		return System.Array.FindAll<SSvFavoriteCharaBaseData>(favorite_chara_array, delegate(SSvFavoriteCharaBaseData t) { return t.chara_title_id == title_id && t.chara_category == category; });
	}
	public static void SetFavoriteCharaBaseData(SSvFavoriteCharaBaseData[] basedata)
	{
		favorite_chara_array = basedata;
	}

	// エリアマップキャラクターマスターデータ
	public static SSvNavigationCharaBaseData[] NavigationCharaBaseData { get; set; }

	public static SSvNavigationCharaBaseData GetNavigationCharaBaseData(int id) {
		if (NavigationCharaBaseData == null) {
			return null;
		}
		return System.Array.Find<SSvNavigationCharaBaseData>(NavigationCharaBaseData, delegate(SSvNavigationCharaBaseData t) { return t.id == id; });
	}

	// フィールドマスターデータ.
	private static SSvFieldDetailBaseData[] field_detail_array = null;
	public static SSvFieldDetailBaseData[] FieldDetailBaseData { get { return field_detail_array; } }
	public static SSvFieldDetailBaseData GetFieldDetailBaseData(int id)
	{
		if (field_detail_array == null) {
			return null;
		}
		// Keyed on detail_type even though the parameter is named id.
		return System.Array.Find<SSvFieldDetailBaseData>(field_detail_array, delegate(SSvFieldDetailBaseData t) { return t.detail_type == id; });
	}
	public static void SetFieldDetailBaseData(SSvFieldDetailBaseData[] basedata)
	{
		field_detail_array = basedata;
	}

	// ビューマスターデータ.
	private static SSvGroundViewBaseData[] groundview_array = null;
	public static SSvGroundViewBaseData[] GroundViewBaseData { get { return groundview_array; } }
	public static SSvGroundViewBaseData GetGroundViewBaseData(int id)
	{
		// Keyed on view_type; groundview_array must be set.
		return System.Array.Find<SSvGroundViewBaseData>(groundview_array, delegate(SSvGroundViewBaseData t) { return t.view_type == id; });
	}
	public static void SetGroundViewBaseData(SSvGroundViewBaseData[] basedata)
	{
		groundview_array = basedata;
	}

	// NPCユニットマスターデータ.
	private static SSvNPCUnitBaseData[] npc_unit_base_array = null;
	public static SSvNPCUnitBaseData[] NPCUnitBaseData { get { return npc_unit_base_array; } }
	/// <summary>
	/// Three nested lookups: unit type, then the event in that unit, then the level in that event;
	/// any miss leaves info null.
	/// </summary>
	public static SSvNPCUnitInfo GetNPCUnitInfo(int type, int event_id, int level)
	{
		SSvNPCUnitInfo info = null;
		SSvNPCUnitBaseData data = System.Array.Find<SSvNPCUnitBaseData>(npc_unit_base_array, delegate(SSvNPCUnitBaseData t) { return t.unit_type == type; });
		if (data != null) {
			SSvNPCUnitEventData eventData = System.Array.Find<SSvNPCUnitEventData>(data.event_list, delegate(SSvNPCUnitEventData t) { return t.event_id == event_id; });
			if (eventData != null) {
				info = System.Array.Find<SSvNPCUnitInfo>(eventData.info_list, delegate(SSvNPCUnitInfo t) { return t.level == level; });
			}
		}
		return info;
	}
	public static void SetNPCUnitBaseData(SSvNPCUnitBaseData[] basedata)
	{
		npc_unit_base_array = basedata;
	}

	// 航路中商店データ.
	private static SSvCpShopItemBaseData[] shopitem_array = null;
	public static SSvCpShopItemBaseData[] CpShopItemBaseData { get { return shopitem_array; } }
	public static SSvCpShopItemBaseData GetCpShopItemBaseData(int id)
	{
		return System.Array.Find<SSvCpShopItemBaseData>(shopitem_array, delegate(SSvCpShopItemBaseData t) { return t.id == id; });
	}
	public static void SetCpShopItemBaseData(SSvCpShopItemBaseData[] basedata)
	{
		shopitem_array = basedata;
	}

	// 報酬データ.
	public static Action awardUpdateDelegate;
	private static SSvAwardBaseData[] _awardArray = null;
	public static SSvAwardBaseData[] awardArray {
		set {
			// Compares array references, so assigning the same instance again does not fire
			// awardUpdateDelegate, even after its contents changed; a different array or null does
			// fire it.
			if (_awardArray != value) {
				_awardArray = value;
				if (awardUpdateDelegate != null) {
					awardUpdateDelegate();
				}
			}
		}
		get { return _awardArray; }
	}
	public static SSvAwardBaseData[] AwardBaseData { get { return _awardArray; } }
	public static SSvAwardBaseData GetAwardBaseData(string name)
	{
		if (_awardArray == null) {
			return null;
		}
		// Compares send_idstr by string value.
		return System.Array.Find<SSvAwardBaseData>(_awardArray, delegate(SSvAwardBaseData t) { return t.send_idstr == name; });
	}
	public static SSvAwardBaseData GetAwardBaseData(int id)
	{
		if (_awardArray == null) {
			return null;
		}
		return System.Array.Find<SSvAwardBaseData>(_awardArray, delegate(SSvAwardBaseData t) { return t.award_id == id; });
	}
	public static void SetAwardBaseData(SSvAwardBaseData[] basedata)
	{
		// Goes through the awardArray property, so listeners are notified, unlike the plain field
		// writes of the other setters.
		awardArray = basedata;
	}

	// ストーリー.
	public static void SetQuestTreeMapInfo(SSvQuestTreeMapTab[] treeMapTabs, SSvQuestStageDetailsByTab[] stageDetails, SSvQuestCellConnection[] connections)
	{
		// Quest data is not kept in this class; it is handed to NewQuestTreeMapDataModel.Instance,
		// with tabs passed before stage details and connections.
		NewQuestTreeMapDataModel.Instance.CreateQuestTreeMap(treeMapTabs);
		NewQuestTreeMapDataModel.Instance.SetStageDetails(stageDetails);
		NewQuestTreeMapDataModel.Instance.SetConnections(connections);
	}

	// 友好度BONUSデータ.
	public static void SetFriendPointBonusData(SSvFriendPointBonus[] bonusEntries)
	{
		// A null argument leaves the previous FriendDef.FriendPointBonusEntries untouched.
		if (bonusEntries == null) {
			return;
		}
		// Stores (need_pt, name) pairs sorted ascending by need_pt; OrderBy is stable, so entries
		// with equal need_pt keep their input order.
		FriendDef.FriendPointBonusEntries = bonusEntries
			.Select((SSvFriendPointBonus x) => new Tuple<int, string>(x.need_pt, x.name))
			.OrderBy((Tuple<int, string> x) => x.Item1)
			.ToList();
	}

	// オプションデータ.
	private static SSvOptionBaseData[] option_array = null;
	public static SSvOptionBaseData[] OptionBaseData { get { return option_array; } }
	public static SSvOptionBaseData GetOptionBaseData(string key)
	{
		return System.Array.Find<SSvOptionBaseData>(option_array, delegate(SSvOptionBaseData t) { return t.param_name == key; });
	}
	public static void SetOptionBaseData(SSvOptionBaseData[] basedata)
	{
		// Keeps a copy sorted by id, so GetOptionBaseData returns the lowest-id entry when several
		// share a param_name; null clears the table.
		option_array = (basedata != null ? basedata.OrderBy((SSvOptionBaseData t) => t.id).ToArray() : null);
	}

	// 養成機体データ
	private static SSvActMsExpData[] act_ms_exp_table_array = null;
	public static SSvActMsExpData GetActMsExpBaseData(int ms_id) {
		// Keyed on ms_id; act_ms_exp_table_array must be set.
		return System.Array.Find<SSvActMsExpData>(act_ms_exp_table_array, delegate(SSvActMsExpData t) {
			return t.ms_id == ms_id;
		});
	}
	public static void SetActMsExpBaseData(SSvActMsExpData[] basedata)
	{
		act_ms_exp_table_array = basedata;
	}
	
    private static SSvGachaViewType[] gacha_view_type_array = null;
    // ガシャデータ情報取得.
    public static int GetGachaViewTypeBaseData(int id)
    {
        // 0 comes back both for a missing table or id and for a record whose view_type is 0.
        if (gacha_view_type_array != null) {
			SSvGachaViewType gachaViewTypeRecord = System.Array.Find<SSvGachaViewType>(gacha_view_type_array, delegate(SSvGachaViewType t) { return t.id == id; });
			if (gachaViewTypeRecord != null) 
				return gachaViewTypeRecord.view_type;
		}
		return 0;
    }
	public static void SetGachaViewTypeBaseData(SSvGachaViewType[] basedata)
    {
        gacha_view_type_array = basedata;
    }
}
