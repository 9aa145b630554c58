/// <summary>
/// Choices of the auction setting dialog (AuctionSettingDialog), in the order of its rows.
/// </summary>
public enum SortSettingEquip
{
	Cost,
	AttackPoint,
	DefensePoint,
	LeaderStatus,
	Habitat,
	Field,
	Category,
	Skill,
	RaidBuff,
	DateData,
	PlayerRank,
	AcquisitionHistory,
	AdventPeriod,
}
