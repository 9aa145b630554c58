/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingEquipItem
{
	Cost,
	AttackPoint,
	DefensePoint,
	LeaderStatus,
	Habitat,
	Field,
	Category,
	Skill,
	DateData,
	PlayerRank,
	AcquisitionHistory,
}
