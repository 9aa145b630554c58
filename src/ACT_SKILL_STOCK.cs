/// <summary>
/// Index of a player's skill stock. NONE (-1) is no stock.
/// </summary>
public enum ACT_SKILL_STOCK
{
	NONE = -1
}
