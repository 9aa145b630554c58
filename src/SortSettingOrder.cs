/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingOrder
{
	Ascending,
	Descending,
}
