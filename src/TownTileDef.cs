/// <summary>
/// Tile ids for town buildings and terrain, grouped by numeric range: houses 1 to 3, iron 101 to
/// 103, oil 201 to 203, storage 401 to 403, market 501, castle and facilities from 1001, research
/// 2001 to 2004, shops, farms and monuments from 3003, gate, pipe, precipices and lake from 4001,
/// and rubble and deserted factories from 5001.
/// </summary>
public class TownTileDef
{
    public const int HOUSE_A = 1;
    public const int HOUSE_B = 2;
    public const int HOUSE_C = 3;
    /// <summary>
    /// The hundreds digit picks the building kind and the last digit the variant, so IRON_A is 101
    /// and IRON_C is 103.
    /// </summary>
    public const int IRON_A = 101;
    public const int IRON_B = 102;
    public const int IRON_C = 103;
    public const int OIL_A = 201;
    public const int OIL_B = 202;
    public const int OIL_C = 203;
    public const int STORAGE_A = 401;
    public const int STORAGE_B = 402;
    public const int STORAGE_C = 403;
    public const int MARKET_A = 501;
    public const int CASTLE_A = 1001;
    public const int DOCK = 1002;
    public const int BARRACK = 1003;
    public const int REPAIR = 1004;
    public const int ATTACK_UP_ALL = 1007;
    public const int DEFENSE_UP_ALL = 1008;
    public const int COST_UP = 1009;
    /// <summary>
    /// CASTLE_B is 1010, placed after the facility ids rather than next to CASTLE_A at 1001.
    /// </summary>
    public const int CASTLE_B = 1010;
    public const int RESEARCH_BLUE = 2001;
    public const int RESEARCH_GREEN = 2002;
    public const int RESEARCH_LIGHT_BLUE = 2003;
    public const int RESEARCH_PURPLISH_RED = 2004;
    public const int SHOP = 3003;
    public const int BANK = 3004;
    public const int SHOPPING_MALL = 3005;
    public const int FARM_A = 3007;
    public const int FARM_B = 3008;
    public const int FARM_C = 3009;

    public const int MONUMENT_SEASONWIN_BLUE   =  3012;
    public const int MONUMENT_SEASONWIN_GREEN  =  3013;
    public const int MONUMENT_SEASONWIN_AQUA   =  3014;
    public const int MONUMENT_SEASONWIN_PURPLE =  3015;

    public const int GATE = 4001;
    public const int PIPE = 4002;
    public const int PRECIPICE_H20 = 4016;
    public const int PRECIPICE_H11 = 4017;
    public const int PRECIPICE_H9  = 4018;
    public const int PRECIPICE_W16 = 4020;
    public const int PRECIPICE_W6  = 4021;
    public const int PRECIPICE_W3  = 4022;
    public const int LAKE_W8H4     = 4023;

    /// <summary>
    /// Rubble runs 5001 to 5005 and deserted factories 5101 to 5105, five variants each.
    /// </summary>
    public const int RUBBLE = 5001;
    public const int RUBBLE_B = 5002;
    public const int RUBBLE_C = 5003;
    public const int RUBBLE_D = 5004;
    public const int RUBBLE_E = 5005;
    public const int DESERTED_FACTORY = 5101;
    public const int DESERTED_FACTORY_B = 5102;
    public const int DESERTED_FACTORY_C = 5103;
    public const int DESERTED_FACTORY_D = 5104;
    public const int DESERTED_FACTORY_E = 5105;
}
