/*
 * Gathers shared colony definitions and helpers. It builds prefab paths from a Path enum and a
 * parallel directory table. It classifies buildings by type number and maps resource types to
 * material numbers and icon names. It tests schedule types and finds the base name and level for a
 * sim rank by walking level and rebuild data. It manages a locally saved, comma-separated list of
 * newly unlocked building ids, instantiates building prefabs with low-quality trimming, and builds
 * effect value strings.
 */
using UnityEngine;

public class ColonyDef
{
	//--------------------------------------------------
	// 定数
	//--------------------------------------------------

	// パス
	public enum Path : int
	{
		/// <summary>
		/// None maps to the empty first DIRECTORY entry, so GetPath(None) returns RES_PATH alone.
		/// </summary>
		None		= 0,

		Bldg,
		Efct,
		Res,
		Sign,
		Win,
		WinBldg,
		WinBld,
		WinBldLst,
		WinExp,
		WinLvup,
		WinObst,
		WinUniqBldup,
		WinUniqCnst,
		WinUniqDisp,
		WinUniqRep,
		WinUniqTrade,

		/// <summary>
		/// DIRECTORY must keep one entry per member before Max, in the same order, because GetPath
		/// indexes it by the enum value.
		/// </summary>
		Max
	}

	// 効果値の単位 (the *_m1000 values are in thousandths)
	public const int kColonyEffectMillUnit = 1000;

	/// <summary>
	/// 施設の種別. OBSTACLE and BUILDING are initial-placement types (SSvTownTileInfo.init_type, as
	/// GameDef.TOWN_TILE_INIT_*); SIM is the building type (SSvTownTileBaseData.type) of the main
	/// building whose level gives the sim rank and whose name the resource status shows (1000).
	/// BUILDING has no number in the source and takes the next one after OBSTACLE.
	/// </summary>
	public enum eColonyType
	{
		OBSTACLE = GameDef.TOWN_TILE_INIT_OBSTACLE,
		BUILDING = GameDef.TOWN_TILE_INIT_OBSTACLE + 1,
		SIM = 1000,
	}

	// 資源種類
	public enum ResourceType
	{
		/// <summary>
		/// The values used here are Capital 0, Metal 1 and Oil 2. GetMaterialType maps them to
		/// material numbers 0, 2 and 1.
		/// </summary>
		None = -1,

		Capital		= 0,
		Metal		= 1,
		Oil			= 2,

		Max
	}

	private const string RES_PATH = "Assets/Resources/Prefabs/Colony/";

	// パス
	private static readonly string[] DIRECTORY = {
		string.Empty,
		"Bldg/",
		"Effects/",
		"Resource/",
		"Sign/",
		"Window/",
		"Window/Bldg/",
		"Window/Build/",
		"Window/BuildList/",
		"Window/Expansion/",
		"Window/Levelup/",
		"Window/Obstacle/",
		"Window/Unique/Buildup/",
		"Window/Unique/Construct/",
		"Window/Unique/Dispose/",
		"Window/Unique/Repair/",
		"Window/Unique/Trade/"
	};

	public const int TILE_WIDTH_MAX		= 40;
	public const int TILE_HEIGHT_MAX	= 60;

	private static int s_HarvestEnableTime = 180;
	public static int HarvestEnableTime { get { return s_HarvestEnableTime; } }
	
	public const int TUTORIAL_BUILD_TIME = 3;

	//--------------------------------------------------
	// 取得＆判定
	//--------------------------------------------------

	// パス取得
	//------------------------------------------------------------
	public static string GetPath(Path path)
	{
		// Values outside None..Max-1 return null. For example, (Path)99 returns null instead of
		// indexing past the table.
		if (path < 0 || path >= Path.Max)
			return null;

		return RES_PATH + DIRECTORY[(int)path];
	}

	// 生産する建物かどうか
	//------------------------------------------------------------
	public static bool IsProduceBldg(short id)
	{
		// This forwards the looked-up data unchecked. The SSvTownTileBaseData overload reads
		// bldg.type without a null test, so the id must resolve to data.
		return IsProduceBldg(DataContext.GetColonyBldgData(id));
	}

	// 資源生産の建物かどうか
	//------------------------------------------------------------
	public static bool IsResourceProduceBldg(short id)
	{
		return IsResourceProduceBldg(DataContext.GetColonyBldgData(id));
	}

	// 生産する建物かどうか
	//------------------------------------------------------------
	public static bool IsProduceBldg(SSvTownTileBaseData bldg)
	{
		// The resource types 10000, 10100 and 10200 and the trade type 21400 count as producing.
		// IsResourceProduceBldg leaves out 21400.
		switch (bldg.type) {
		case 10000:// ゴールド
		case 10100:// 原油
		case 10200:// 鉱石
		case 21400:// 貿易
			return true;
		}

		return false;
	}

	// 資源生産の建物かどうか
	//------------------------------------------------------------
	public static bool IsResourceProduceBldg(SSvTownTileBaseData bldg)
	{
		if (bldg == null)
			return false;

		switch (bldg.type) {
		case 10000:// ゴールド
		case 10100:// 原油
		case 10200:// 鉱石
			return true;
		}

		return false;
	}

	// アイコン名
	//------------------------------------------------------------
	public static string GetIconName(short mat_type)
	{
		// Material numbers use 0 for coin, 1 for oil and 2 for iron. Any other number gives null.
		switch (mat_type) {
		case 0:
			return "coin";
		case 2:
			return "iron";
		case 1:
			return "oil";
		}

		return null;
	}

	//------------------------------------------------------------
	public static sbyte GetMaterialToProductIcon(short mat_type)
	{
		// Returns the same number for materials 0 to 2 and -1 for anything else.
		switch (mat_type) {
		case 0:
			return 0;
		case 2:
			return 2;
		case 1:
			return 1;
		}

		return -1;
	}

	//------------------------------------------------------------
	public static short GetMaterialType(ResourceType type)
	{
		// Material numbering differs from ResourceType: Metal (1) maps to 2, and Oil (2) maps to
		// 1. None and Max give -1.
		switch (type) {
		case ResourceType.Capital:
			return 0;
		case ResourceType.Metal:
			return 2;
		case ResourceType.Oil:
			return 1;
		}

		return -1;
	}

	//------------------------------------------------------------
	public static bool IsTileBuild(SSvTownTileScheduleData sche)
	{
		// The sche_type codes 0 to 4 match the order in GetScheduleName: build, level-up,
		// expansion, remove and buildup. A null schedule is never of any type.
		return sche != null && sche.sche_type == 0;
	}

	//------------------------------------------------------------
	public static bool IsTileLevelup(SSvTownTileScheduleData sche)
	{
		return sche != null && sche.sche_type == 1;
	}

	//------------------------------------------------------------
	public static bool IsTileRebuild(SSvTownTileScheduleData sche)
	{
		return sche != null && sche.sche_type == 2;
	}

	//------------------------------------------------------------
	public static bool IsTileRemove(SSvTownTileScheduleData sche)
	{
		return sche != null && sche.sche_type == 3;
	}

	//------------------------------------------------------------
	public static bool IsTileBuildup(SSvTownTileScheduleData sche)
	{
		return sche != null && sche.sche_type == 4;
	}

	//------------------------------------------------------------
	public static bool IsTileLevelup(SSvTownTileInfo tile)
	{
		// A tile counts as levelling up while its current level or tile id differs from its final
		// one. Unlike the schedule tests, tile must not be null.
		return tile.cur_level != tile.fin_level || tile.cur_tile_id != tile.fin_tile_id;
	}

	//------------------------------------------------------------
	public static string GetScheduleName(SSvTownTileScheduleData sche)
	{
		// Unlike the IsTile tests, this does not accept null. A type outside 0 to 4 returns null.
		switch (sche.sche_type) {
		case 0:		return Localization.Localize("COLONY_BUILD_LIST_BUILD");
		case 1:		return Localization.Localize("COLONY_BUILD_LIST_LVUP");
		case 2:		return Localization.Localize("COLONY_BUILD_LIST_EXPANSION");
		case 3:		return Localization.Localize("COLONY_BUILD_LIST_REMOVE");
		case 4:		return Localization.Localize("COLONY_BUILD_LIST_BUILDUP");
		}

		return null;
	}

	//------------------------------------------------------------
	public static string GetScheduleName(int type)
	{
		switch (type) {
		case 0:		return Localization.Localize("COLONY_BUILD_LIST_BUILD");
		case 1:		return Localization.Localize("COLONY_BUILD_LIST_LVUP");
		case 2:		return Localization.Localize("COLONY_BUILD_LIST_EXPANSION");
		case 3:		return Localization.Localize("COLONY_BUILD_LIST_REMOVE");
		case 4:		return Localization.Localize("COLONY_BUILD_LIST_BUILDUP");
		}

		return null;
	}

	// 拠点レベル取得
	//------------------------------------------------------------
	public static Tuple<string, int> GetBaseLevel(int sim_rank)
	{
		// Starts at tile 1001, level 1, and advances one level at a time until val_b_m1000/1000
		// reaches sim_rank. At a max level it follows the rebuild to the next tile at level 1.
		// With no rebuild left, it returns an empty name and 0. A sim_rank at or below the first
		// value gives tile 1001, level 1.
		sbyte level = 1;
		short tile = 1001;
		SSvTownTileLevel data = DataContext.GetColonyBldgLevelData(tile, level);

		// Integer division truncates. For example, 2500 becomes 2, so a sim_rank of 3 needs a
		// level whose value is at least 3000.
		int afterGold = data.val_b_m1000 / 1000;

		// ランクに届くまでレベルを進める
		while (afterGold < sim_rank) {
			// レベル最大
			if (data.is_level_max != 0) {
				// 次の拠点へ
				SSvTownRebuild rebuild = DataContext.GetColonyRebuild(tile);
				if (rebuild != null) {
					level = 1;
					tile = rebuild.rebuild_tile_id;
					data = DataContext.GetColonyBldgLevelData(tile, level);
				}
				else
					return new Tuple<string, int>(string.Empty, 0);
			}
			else {
				// 次のレベル
				level++;
				data = DataContext.GetColonyBldgLevelData(tile, level);
			}

			afterGold = data.val_b_m1000 / 1000;
		}

		SSvTownTileBaseData datum = DataContext.GetColonyBldgData(tile);

		return new Tuple<string, int>(datum.name, level);
	}

	// 新しい建物をset
	//------------------------------------------------------------
	public static System.Collections.Generic.List<int> GetNewBldgList()
	{
		System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();

		// The saved text is a comma-separated id list with a trailing comma, such as "12,34,". The
		// empty last piece fails TryParse and is dropped.
		string bldgNew = SystemFunction.LoadLocalString("levelup-unlock", string.Empty);

		var strArray = bldgNew.Split(',');
		foreach (var str in strArray) {
			int id;
			if (int.TryParse(str, out id)) {
				list.Add(id);
			}
		}

		// Adds ids of buildable buildings that have an unlock item, are not yet unlocked, and
		// whose unlock item (kind 1) count is at least unlock_item_num. An id saved earlier can
		// appear again from this scan.
		if (DataContext.colonyBuilding != null) {
			for (int i = 0; i < DataContext.colonyBuilding.Length; i++) {
				SSvTownTileBaseData bldg = DataContext.colonyBuilding[i];
				if (bldg.is_build == 0)
					continue;
				if (bldg.unlock_item_id == 0)
					continue;
				if (PlayerContext.IsBldgUnlocked(bldg.id))
					continue;

				SSvItem refItem = PlayerContext.GetItem(1, bldg.unlock_item_id);
				if (refItem == null || refItem.num < bldg.unlock_item_num)
					continue;

				list.Add(bldg.id);
			}
		}

		return list;
	}

	// 解放済み建物リスト
	//------------------------------------------------------------
	public static string GetNewBldgString()
	{
		return SystemFunction.LoadLocalString("levelup-unlock", string.Empty);
	}

	// 解放済み建物リスト
	//------------------------------------------------------------
	public static void AddNewBldgString(string str)
	{
		string bldgNew = SystemFunction.LoadLocalString("levelup-unlock", string.Empty);

		var strArray = str.Split(',');
		foreach (var new_bldg in strArray) {
			// Pieces already found in the saved text are skipped, and an empty piece always counts
			// as present. For example, str "5,7" on saved "3," gives "3,5,7,".
			if (bldgNew.Contains(new_bldg))
				continue;

			bldgNew += new_bldg + ',';
		}

		SystemFunction.SaveLocalString("levelup-unlock", bldgNew);
	}

	// 解放済み建物リスト
	//------------------------------------------------------------
	public static void AddNewBldg(int id)
	{
		string bldgNew = SystemFunction.LoadLocalString("levelup-unlock", string.Empty);
		string new_bldg = id.ToString() + ',';

		// The id is searched together with its comma, matching the format GetNewBldgList parses.
		if (bldgNew.Contains(new_bldg))
			return;

		bldgNew += new_bldg;

		SystemFunction.SaveLocalString("levelup-unlock", bldgNew);
	}

	// 解放済み建物リスト
	//------------------------------------------------------------
	public static void RemoveNewBldgString(string str)
	{
		string bldgNew = SystemFunction.LoadLocalString("levelup-unlock", string.Empty);
		// Removes only the first occurrence of str exactly as given. Whether a comma is included
		// is up to the caller.
		int index = bldgNew.IndexOf(str);

		if (index == -1)
			return;

		bldgNew = bldgNew.Remove(index, str.Length);

		SystemFunction.SaveLocalString("levelup-unlock", bldgNew);
	}

	// 解放済み建物リスト
	//------------------------------------------------------------
	public static void RemoveNewBldg(int id)
	{
		string bldgNew = SystemFunction.LoadLocalString("levelup-unlock", string.Empty);
		string str = id.ToString() + ',';

		// For example, saved "3,5,7," with id 5 becomes "3,7,". An id that is not found leaves the
		// saved text untouched.
		int index = bldgNew.IndexOf(str);

		if (index == -1)
			return;

		bldgNew = bldgNew.Remove(index, str.Length);

		SystemFunction.SaveLocalString("levelup-unlock", bldgNew);
	}

	// 建物GameObject生成
	//------------------------------------------------------------
	public static GameObject CreateBldg(SSvTownTileBaseData bldg)
	{
		// The overloads default to no parent, a finished building and step 0.
		return CreateBldg(bldg, null);
	}

	// 建物GameObject生成
	//------------------------------------------------------------
	public static GameObject CreateBldg(SSvTownTileBaseData bldg, Transform trs)
	{
		return CreateBldg(bldg, trs, false);
	}

	// 建物GameObject生成
	//------------------------------------------------------------
	public static GameObject CreateBldg(SSvTownTileBaseData bldg, Transform trs, bool working)
	{
		return CreateBldg(bldg, trs, working, 0);
	}

	// 建物GameObject生成
	//------------------------------------------------------------
	public static GameObject CreateBldg(SSvTownTileBaseData bldg, Transform parent, bool working, int step)
	{
		GameObject go = null;

		if (working) {
			// A building under construction uses a size and step prefab, for example
			// "build_2x3_01.prefab" for 2x3 at step 1. Otherwise the prefab is the id padded to
			// four digits, for example "0021.prefab" for id 21.
			go = SystemFunction.Instantiate(GetPath(Path.Bldg) + "build_" + bldg.size_w + "x" + bldg.size_h + string.Format("_{0:D2}", step) + ".prefab", parent);
		}
		else {
			go = SystemFunction.Instantiate(GetPath(Path.Bldg) + string.Format("{0:D4}", bldg.id) + ".prefab", parent);
		}

		// On low quality, the "trs" and "add" children are deactivated when present. A prefab
		// without them is returned unchanged.
		if (OptionContext.IsQualityLow) {
			Transform rotateTrs = go.transform.FindChild("trs");
			if (rotateTrs != null) {
				rotateTrs.gameObject.SetActive(false);
			}

			Transform addTrs = go.transform.FindChild("add");
			if (addTrs != null) {
				addTrs.gameObject.SetActive(false);
			}
		}

		return go;
	}
	
	// 効果文字列
	//------------------------------------------------------------
	public static string GetEffectString(int val, short id, sbyte eff)
	{
		SSvTownTileBaseData bldg = DataContext.GetColonyBldgData(id);

		// eff picks effect value type 1 or 2. Any other eff gives an empty string. For example,
		// val 15 with type 2 gives "15%".
		if (eff == 1) {
			return val + GetEffectString(bldg.effval_type_1);
		}
		else if (eff == 2) {
			return val + GetEffectString(bldg.effval_type_2);
		}

		return string.Empty;
	}

	// 効果文字列
	//------------------------------------------------------------
	public static string GetEffectString(sbyte type)
	{
		// Unknown types fall through to case 0, so only type 2 adds a suffix.
		switch (type) {
		default:
		case 0:	return string.Empty;
		case 1:	return string.Empty;
		case 2:	return "%";
		case 3:	return string.Empty;
		case 4:	return string.Empty;
		}
	}
}
