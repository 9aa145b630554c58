/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingColor
{
	Any = 99,	// the list's "all" (SSvBattleConstants)
	Red = 1,
	Blue,
	Green,
	Yellow,
}
