/// <summary>
/// Definitions shared by several screens.
/// </summary>
public class CommonDefine
{
	// プレイヤーアイコンのカテゴリ(GameDef.PLAYER_ICON_CATEGORY_* と同じ値)
	public enum PlayerIconCategory
	{
		NATION = GameDef.PLAYER_ICON_CATEGORY_NATION,
	}
}
