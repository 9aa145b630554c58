/// <summary>
/// Same members in the same order as ACT_BGZ_STATE, so the values match; change both together.
/// </summary>
public enum BGZ_STATE {
	NORMAL,		// 通常
	MOVE_UP,		// 上昇
	MOVE_POS,		// 移動
	MOVE,		// 上下移動
	MOVE_DOWN,		// 下降
	MOVE_TYAKUTI		// 着地
}
