/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingRarity
{
	Any = 99,	// the list's "all" (SSvBattleConstants)
	SSSR = 1,
	SSR,
	SR,
	R,
	N,
}
