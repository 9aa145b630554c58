/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingRarity
{
	Any,
	SSSR,
	SSR,
	SR,
	R,
	N,
}
