/// <summary>
/// Static helpers that turn codes into localized text by choosing a key and passing it to
/// Localization.instance.Get. They cover map types 0 to 6 and battle type 0, with the same keys as
/// BattleQuickMain, plus team 1 for the player's own nation and team 2 for the enemy nation.
/// </summary>
public class BattleQuickStatic
{
	public static string GetMapType(int map_type)
	{
		string result = string.Empty;
		switch (map_type) {
		case 0:
			result = "OTHER_MAP_TYPE_EARTH";
			break;
		case 1:
			result = "OTHER_MAP_TYPE_SPACE";
			break;
		case 2:
			result = "OTHER_MAP_TYPE_WOODS";
			break;
		case 3:
			result = "OTHER_MAP_TYPE_DESERT";
			break;
		case 4:
			result = "OTHER_MAP_TYPE_SNOWFIELD";
			break;
		case 5:
			result = "OTHER_MAP_TYPE_WILDERNESS";
			break;
		case 6:
			result = "OTHER_MAP_TYPE_CITY";
			break;
		}
		return Localization.instance.Get(result);
	}

	public static string GetBattleType(int battle_type)
	{
		string result = string.Empty;
		switch (battle_type) {
		case 0:
			result = "BATTLE_QUICK_TEAM_DEATH_MATCH";
			break;
		}
		return Localization.instance.Get(result);
	}

	public static string GetTeamName(int team)
	{
		string result = string.Empty;
		switch (team) {
		case 1:
			result = "WAR_SELECT_MY_NATION";
			break;
		case 2:
			result = "WAR_SELECT_ENEMY_NATION";
			break;
		}
		return Localization.instance.Get(result);
	}
}
