namespace MasterDataTable
{
	/// <summary>
	/// Card kinds of the auction settings (AuctionSettingDialog).
	/// </summary>
	public enum CardType
	{
		Equip,
		EquipItem,
	}
}
