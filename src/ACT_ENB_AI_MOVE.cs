/// <summary>
/// Enemy boss AI move tables. BO_004_001_KAKU_A1_1_MOVE is 0, the first row that
/// GetActEnbAiMoveData falls back to; the table's size comes from its data (ActLoadData),
/// so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_ENB_AI_MOVE
{
	BO_004_001_KAKU_A1_1_MOVE = 0,
	MAX = int.MaxValue
}
