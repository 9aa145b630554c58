/// <summary>
/// Passed (as an int) for the area type of the space map's siege list, which is 1
/// (GameDef.BATTLE_AREA_TYPE_SPACE).
/// </summary>
public enum RelatedStatus
{
	SPACE = GameDef.BATTLE_AREA_TYPE_SPACE,
}
