/// <summary>
/// Enemy attack ids, read as Int16. ENGO_ORK_001_A1_S1 is 0, the first row that GetActAttackEnemyData
/// falls back to; CHARACTER_MAX ends the character attacks, and the stage gimmick attacks follow it.
/// NONE (-1) is below the table.
/// </summary>
public enum ACT_ATTACK_EN : short
{
	NONE = -1,
	ENGO_ORK_001_A1_S1 = 0,
	CHARACTER_MAX,
	STG_GMK_DOKU,
	STG_GMK_MAGUMA
}
