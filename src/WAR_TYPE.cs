/// <summary>
/// 戦争タイプ (SSvWarInfo.battle_type), as GameDef.BATTLE_TYPE_*.
/// </summary>
public enum WAR_TYPE
{
	DAILY = GameDef.BATTLE_TYPE_SINGLE,		// デイリー戦 (ミッション)
	HERAULT = GameDef.BATTLE_TYPE_QUICK,	// へラウナ戦 (クイック戦)
}
