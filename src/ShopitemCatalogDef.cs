/// <summary>
/// Catalog codes for shop option groups: resource gains, attack, defense, experience, cost levels,
/// starter sets, dungeon and arena tickets and event energy. Most share leading digits with
/// ShopitemDef ids and differ from them only in the last two digits, as COIN_BONUS 1001500 against
/// COIN_BONUS_7DAYS 1001507. The five cost levels step by 100, from 2005100 to 2005500, and ticket
/// and energy codes sit in the 5000000 range.
/// </summary>
public class ShopitemCatalogDef
{
    /** コインが手に入る系オプション */
    public const int COIN_BONUS = 1001500;
    /** 原油が手に入る系オプション */
    public const int OIL_BONUS = 1011500;
    /** 鉱石が手に入る系オプション */
    public const int IRON_BONUS = 1021500;
    /** 「はじめましてボーナスセット」 */
    public const int BEGINNER_MATERIAL_BONUS_SET = 1051500;
    /** 攻撃力が上がる系オプション */
    public const int ATTACK_BONUS = 2001000;
    /** 防御力が上がる系オプション */
    public const int DEFENSE_BONUS = 2002000;
    /** 経験値が上がる系オプション */
    public const int EXP_BONUS = 2003000;
    /**「はじめましてボーナスセット」1000pt。バトルボーナスではないが2006000にしている */
    public const int BEGINNER_BATTLE_BONUS_SET = 2006000;
    // 編成コストが下がる系オプション BEGIN
    /** コスト+1 */
    public const int COST_BONUS_1 = 2005100;
    /** コスト+2 */
    public const int COST_BONUS_2 = 2005200;
    /** コスト+3 */
    public const int COST_BONUS_3 = 2005300;
    /** コスト+4 */
    public const int COST_BONUS_4 = 2005400;
    /** コスト+5 */
    public const int COST_BONUS_5 = 2005500;
    // 編成コストが下がる系オプション END
    /** ダンジョン挑戦チケット階数引き換え */
    public const int DUNGEON_CHALLENGE = 5001000;
    /** アリーナチケット階数引き換え */
    public const int ARENA_TICKET = 5003000;
    /** イベントエネルギー階数引き換え */
    public const int EVENT_ENERGY = 5002000;
}
