/// <summary>
/// クエストツリーマップのセルのアイコン状態 (SSvQuestTreeMapCellState.icon_state).
/// Compared with QuestTreeMapCell.IconState, an int, so these are int constants.
/// </summary>
public static class CellState
{
	// クエスト閲覧不可、未開放
	public const int LOCK = 0;
	// クエスト閲覧可能
	public const int NORMAL = 1;
	// クエスト閲覧可能、new表示あり
	public const int NEW = 2;
	// クエスト閲覧可能、クリア表示あり、クリア報酬あり、初クリア
	public const int CLEAR_REWARD = 3;
	// クエスト閲覧可能、クリア表示あり、クリア報酬あり、クリア
	public const int CLEAR = 4;
	// クエスト閲覧可能、クリア表示あり、クリア報酬済み、クリア
	public const int REWARD_RECEIVED = 5;

	// The states a cell drops to once its detail has been seen: a new quest loses its new mark,
	// a first clear becomes a plain clear.
	public const int VIEWED = NORMAL;
	public const int CLEARED = CLEAR;
}
