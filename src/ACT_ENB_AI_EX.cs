/// <summary>
/// Special AI of an enemy boss, read as Int16. BO_004_001_KAKU_1 is 0, the first row that
/// GetActEnbAiExData falls back to. The table's size comes from its data (ActLoadData), so the
/// upper bound MAX is the largest Int16 and cuts no row.
/// </summary>
public enum ACT_ENB_AI_EX : short
{
	BO_004_001_KAKU_1 = 0,
	MAX = short.MaxValue
}
