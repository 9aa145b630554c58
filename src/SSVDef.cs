/// <summary>
/// Server definitions used by the warehouse.
/// </summary>
public class SSVDef
{
	// 倉庫のカードの種類(SSvInventoryCardItem.type の値)
	public static class InventoryType
	{
		public const int MS = GameDef.CARD_TYPE_MONSTER;
		public const int PILOT = GameDef.CARD_TYPE_PILOT;
		public const int SUPPORTER = GameDef.CARD_TYPE_SUPPORTER;
	}
}
