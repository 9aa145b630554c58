/// <summary>
/// Shop item ids. Those under the hard comment are single large values, with the tile schedule ones
/// consecutive from 10000000; those under soft encode a duration or count in the last two digits,
/// 07 or 30 for the day variants and 01 or 10 for the dungeon tickets, on a stem shared with
/// ShopitemCatalogDef.
/// </summary>
public class ShopitemDef
{
    // hard
    // 有料ガシャ弾
    public const int GACHA = 100000000;

    // アクション再生 コンテニュー(自身)
    public const int ACTPLAY_CONTINUE_SELF = 9000000;
    // アクション再生 コンテニュー(フレンド)
    public const int ACTPLAY_CONTINUE_FRIEND = 9001000;
    // 帰投
    public const int BATTLE_RETURN_IMMEDIATE = 8001000;
    // スキル特訓
    public const int SKILL_LEVEL_UP = 6000000;
    // スキル分解
    public const int SKILL_COMBINE = 6001000;
    // タイルスケジュール
    public const int TILE_SCHE_END_IMMEDIATE = 10000000;
    // 建造予約追加
    public const int TILE_SCHE_ADD_BUILD = 10000001;
    // レベルアップ予約追加
    public const int TILE_SCHE_ADD_LVUP = 10000002;
    // 障害物除去追加
    public const int TILE_SCHE_ADD_OBSTACLE_CLEAR = 10000003;

    // soft
    // コイン添加
    public const int COIN_BONUS_7DAYS = 1001507;
    /// <summary>
    /// Same stem as the 7-day id with 30 in place of 07, so 1001507 and 1001530 differ only in that
    /// pair; the other 30-day ids below follow the same rule.
    /// </summary>
    public const int COIN_BONUS_30DAYS = 1001530;
    // 原油添加
    public const int OIL_BONUS_7DAYS = 1011507;
    public const int OIL_BONUS_30DAYS = 1011530;
    // 鉱石添加
    public const int IRON_BONUS_7DAYS = 1021507;
    public const int IRON_BONUS_30DAYS = 1021530;
    // 攻撃力添加
    public const int ATTACK_BONUS_7DAYS = 2001007;
    public const int ATTACK_BONUS_30DAYS = 2001030;
    // 防御力添加
    public const int DEFENSE_BONUS_7DAYS = 2002007;
    public const int DEFENSE_BONUS_30DAYS = 2002030;
    // 経験値添加
    public const int EXP_BONUS_7DAYS = 2003007;
    public const int EXP_BONUS_30DAYS = 2003030;
    // ダンジョン挑戦チケット
    public const int DUNGEON_CHALLENGE_1 = 5001001;
    public const int DUNGEON_CHALLENGE_10 = 5001010;
    // イベントエネルギー全回復
    public const int EVENT_ENERGY_FULL = 5002001;

    public const int BEGINNER_MATERIAL_BONUS_SET_7DAYS = 1051507;
    public const int BEGINNER_BATTLE_BONUS_SET_7DAYS = 2006007;

    // 編成コストが下がる系オプション BEGIN
    public const int COST_BONUS_1_7DAYS = 2001107;
    /// <summary>
    /// The hundreds digit gives the cost level and the last two digits the days: 2001107 is level 1
    /// for 7 days, 2001530 is level 5 for 30 days.
    /// </summary>
    public const int COST_BONUS_1_30DAYS = 2001130;
    public const int COST_BONUS_2_7DAYS = 2001207;
    public const int COST_BONUS_2_30DAYS = 2001230;
    public const int COST_BONUS_3_7DAYS = 2001307;
    public const int COST_BONUS_3_30DAYS = 2001330;
    public const int COST_BONUS_4_7DAYS = 2001407;
    public const int COST_BONUS_4_30DAYS = 2001430;
    public const int COST_BONUS_5_7DAYS = 2001507;
    public const int COST_BONUS_5_30DAYS = 2001530;
    // 編成コストが下がる系オプション END

	public const int DUNGEON_CHALLENGE_10_DSC0514 = 5001110;
}
