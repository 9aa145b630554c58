/**
 * 施設詳細画面をタッチしたときの動作を決める
 * 施設特有の動作（建造、研究、原油の収穫など）が存在する場合はここで定義。
 * タイプによっては他の定義（MapDef_***.cs）も必要。
 */
public class TownTileTypeDef
{
    /// <summary>
    /// NONE at 0 and EMPTY at 100 are separate values.
    /// </summary>
    public const int NONE = 0;
    public const int EMPTY = 100;

    public const int CASTLE = 1000;

    /// <summary>
    /// Building types step by 100 from 10000, with no 10300 defined between IRON and STORAGE.
    /// </summary>
    public const int HOUSE = 10000;
    public const int OIL = 10100;
    public const int IRON = 10200;
    public const int STORAGE = 10400;
    public const int RESEARCH = 10500;
    public const int HOSPITAL = 10600;
    public const int BARRACK = 10700;
    public const int MARKET = 11300;

    /// <summary>
    /// Boost types add 10000 to the matching resource type: OIL_UP 20100 against OIL 10100, IRON_UP
    /// 20200 against IRON 10200.
    /// </summary>
    public const int COIN_UP = 20000;
    public const int OIL_UP = 20100;
    public const int IRON_UP = 20200;
    public const int ATTACK_UP = 20500; // 攻撃力UP
    public const int DEFENSE_UP = 20600; // 防御力UP
    public const int COST_UP = 20700; // コストUP
    public const int DOCK = 21400;

    // 兵種攻撃力UP施設
    public const int RACE_ATK_NEAR_UP = 21900;
    /** 射撃タイプ兵種攻撃力UP施設 */
    public const int RACE_ATK_FAR_UP = 22000;
    /** 防護タイプ兵種攻撃力UP施設 */
    public const int RACE_DEF_UP = 22100;
    /** 機動タイプ兵種攻撃力UP施設 */
    public const int RACE_AGI_UP = 22200;
    /** 傷害増大施設 */
    public const int RACE_SIG_UP = 22300;
    /** MOB */
    public const int MOB = 22500;
    /// <summary>
    /// From MOB at 22500 the values keep a step of 100 through 22900.
    /// </summary>
    public const int BASE = 22600;
    public const int OBSTACLE = 22700;

    public const int TILE_SCHE_RESERVE_UP = 22800; // 施設建築速度UP施設
    public const int NATION_BONUS_COST_UP = 22900;  // 勢力ボーナスコストUP施設
}
