/// <summary>
/// バトルルール (battle_rule), as GameDef.BATTLE_RULE_*. A grid battle has no area siege, so it
/// skips the area selection.
/// </summary>
public enum BattleMode
{
	MAP = GameDef.BATTLE_RULE_NORMAL,			// バトルマップ
	GRID = GameDef.BATTLE_RULE_NO_AREA_SIEGE,	// バトルグリッド
}
