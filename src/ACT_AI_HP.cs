/// <summary>
/// HP thresholds of an enemy AI. HP_100 to HP_10 are 0 to 4, the index of ActAiEnData.hp_act, and
/// CActEnemy.CheckHpAttack compares m_hp_state with those numbers; OK (-1) is below them all.
/// </summary>
public enum ACT_AI_HP
{
	OK = -1,
	HP_100 = 0,
	HP_75,
	HP_50,
	HP_25,
	HP_10
}
