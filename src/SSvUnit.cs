/** 部隊司令官情報 */
public class SSvUnitCommander
{
	/** （お手伝い司令官の場合）接続先の本拠地フィールドID */
	public int field_id;
	/** 司令官のID */
	public int commander_id;
	/** 司令官の名前 */
	public string name;
}
/** 兵器配置情報 */
public class SSvMobileSuitRef
{
	/** 兵器UniqID */
	public long uid;
	/** 兵器SortID */
	public int mid;
	/** 兵器配属場所Viewマスク ビットフラグ */
	public int posmask;
}
/** 士官配置情報 */
public class SSvSupporterRef
{
	/** 士官UniqID */
	public long uid;
	/** 士官SortID */
	public int sid;
}
/** 部隊 */
public class SSvUnit
{
	/** 部隊フィールドID */
	public int unit_fid;
	/** 部隊インデックス  */
	public int unit_idx;
	/** 配置UnitViewの優先順位 0（配置Unit無）～3（兵器＋コマンダー＋士官） 0（デフォルトの配置UNitView） */
	public int priority;
	/** コマンダーID */
	public int commander_id;
	/** 部隊コスト */
	public int cost;
	/** 部隊コストMAX */
	public int cost_max;
	/** 部隊コストMAX（EXTRA用） */
	public int cost_max_extra;
	/** 部隊コスト補正情報 */
	public SSvUnitCost view_cost_detail;
	/** 表示種別  */
	public int view_state;
	/** 兵器情報 */
	public SSvMobileSuitRef[] monster_list;
	/** 士官情報 */
	public SSvSupporterRef supporter;
	/** 部隊使用状態  */
	public sbyte is_active;
	/** 部隊名称  */
	public string unit_name;
	/** 部隊移動機能.移動力  */
	public int unit_siege_m1000;
	/** 部隊移動機能.機動力  */
	public int unit_agility_m1000;
	/** 士官スキルコスト情報 */
	public SSvSupporterSkillCost[] supporter_cost;
	/** 部隊表示状態  */
	public sbyte view_flag;
}
/** 部隊艦隊設定情報 */
public class SSvUnitField
{
	/** 部隊フィールドID */
	public int field_id;
	/** ユニットフィールドID */
	public int unit_field_id;
	/** コマンダーID */
	public int commander_id;
	/** 部隊名称 */
	public string name;
}
/** 部隊コスト情報 */
public class SSvUnitCost
{
	/** 最大 */
	public int max;
	/** 基本コスト */
	public int basic;
	/** マス効果による増減 */
	public int b_tile;
	/** アイテム効果による増減 */
	public int b_item;
	/** フレンド効果による増減 */
	public int b_friend;
	/** サポーター効果による増減 */
	public int b_supporter;
	/** 国力値効果による増減 */
	public int b_nation;
	/** 国力値効果による増減リスト */
	public int[] b_nation_list;
}
/** 士官スキル別コスト効果情報 */
public class SSvSupporterSkillCost
{
	/** 士官スキル種別 */
	public int race;
	/** 必要人数 */
	public int need_num;
	/** ボーナスコスト */
	public int bonus_cost;
}
