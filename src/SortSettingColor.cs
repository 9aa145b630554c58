/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingColor
{
	Any,
	Red,
	Blue,
	Green,
	Yellow,
}
