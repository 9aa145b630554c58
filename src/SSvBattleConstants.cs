/// <summary>
/// Constants of the auction search the server shares with the client: rarities, filters and sort
/// keys.
/// </summary>
public class SSvBattleConstants
{
	// レアリティ(GameDef と同じ値)
	public const int RARITY_C = GameDef.RARITY_C;
	public const int RARITY_UC = GameDef.RARITY_UC;
	public const int RARITY_R = GameDef.RARITY_R;
	public const int RARITY_HR = GameDef.RARITY_HR;
	public const int RARITY_SR = GameDef.RARITY_SR;

	// 色(種族)での絞り込み
	public enum FilterRaceType
	{
		FILTER_RACE_TYPE_ALL = 99,	// AuctionListView takes 99 as every color
		FILTER_RACE_TYPE_A = 1,
		FILTER_RACE_TYPE_B,
		FILTER_RACE_TYPE_C,
		FILTER_RACE_TYPE_D,
	}

	// レアリティでの絞り込み
	public enum FilterRarityType
	{
		FILTER_RARITY_TYPE_ALL = 99,	// and as every rarity
		FILTER_RARITY_TYPE_1 = 1,
		FILTER_RARITY_TYPE_2,
		FILTER_RARITY_TYPE_3,
		FILTER_RARITY_TYPE_4,
		FILTER_RARITY_TYPE_5,
	}

	// 並び替えの項目
	public enum SortKeyType
	{
		SORT_END_TIME,
		SORT_RARITY,
		SORT_PRICE,
		SORT_BID_NUMBER,
		SORT_LV,
		SORT_COST,
		SORT_SKILL_LV,
		SORT_ATTRIB_LV,
		SORT_ATK_NEAR,
		SORT_ATK_FAR,
		SORT_DEF,
		SORT_AGI,
		SORT_SIE,
		SORT_INI,
	}

	// 並び順
	public enum SortOrderType
	{
		SORT_ORDER_ASC,
		SORT_ORDER_DESC,
	}
}
