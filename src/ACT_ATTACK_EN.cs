/// <summary>
/// Enemy attack ids, read as Int16. ENGO_ORK_001_A1_S1 is 0, the first row that GetActAttackEnemyData
/// falls back to; the stage gimmick attacks (ColliStageWana) are rows 1 and 2. The table's size comes
/// from its data (ActLoadData), so the upper bound CHARACTER_MAX is the largest Int16 and cuts no
/// row. NONE (-1) is below the table.
/// </summary>
public enum ACT_ATTACK_EN : short
{
	NONE = -1,
	ENGO_ORK_001_A1_S1 = 0,
	STG_GMK_DOKU,
	STG_GMK_MAGUMA,
	CHARACTER_MAX = short.MaxValue
}
