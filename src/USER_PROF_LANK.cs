/// <summary>
/// プロフィールのアイコン選択画面の定数.
/// </summary>
public class USER_PROF_LANK
{
	/// <summary>
	/// タブ. The value is the player icon category passed to DataContext.GetPlayerIconBaseData
	/// (GameDef.PLAYER_ICON_CATEGORY_*).
	/// </summary>
	public enum tab
	{
		NATION = GameDef.PLAYER_ICON_CATEGORY_NATION,
		MS = GameDef.PLAYER_ICON_CATEGORY_MONSTER,
		CHARACTER = GameDef.PLAYER_ICON_CATEGORY_PILOT,
		SUPPORT = GameDef.PLAYER_ICON_CATEGORY_SUPPORTER,
	}
}
