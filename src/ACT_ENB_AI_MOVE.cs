/// <summary>
/// Enemy boss AI move tables. BO_004_001_KAKU_A1_1_MOVE is 0, the first row that
/// GetActEnbAiMoveData falls back to; MAX is the upper bound.
/// </summary>
public enum ACT_ENB_AI_MOVE
{
	BO_004_001_KAKU_A1_1_MOVE = 0,
	MAX
}
