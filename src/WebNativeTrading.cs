/// <summary>
/// アイテム取引の定数.
/// </summary>
public class WebNativeTrading
{
	/// <summary>
	/// アイテムのカテゴリ (PlayerContext.GetItem), as GameDef.ITEM_CATEGORY_*; the area-opening
	/// items are consumables (1).
	/// </summary>
	public enum Kind
	{
		CONSUME = GameDef.ITEM_CATEGORY_CONSUME,
	}
}
