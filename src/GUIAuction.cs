/// <summary>
/// Auction screen constants.
/// </summary>
public class GUIAuction
{
	// 出品カードの種類(GameDef.CARD_TYPE_* と同じ値)
	public enum CARD_TYPE
	{
		MOBILE_SUITE = GameDef.CARD_TYPE_MONSTER,
		PILOT = GameDef.CARD_TYPE_PILOT,
	}
}
