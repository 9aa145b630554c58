/// <summary>
/// バトル選択のボタン状態 (SSvWarSelectionLevelSelectSchedule.btn_state), numbered as
/// WarSelectionUi.GetButtonName reads it: 0 sortie, 1 join, 2 entry cancel, 3 not sortie.
/// </summary>
public enum BtnState
{
	SORTIE = 0,		// 出撃が可能な場合
	ENTRY = 1,		// 参加予約済みかつ海域への出撃が可能でない場合
	CANCEL = 2,		// 作戦参加済みかつこの海域への参加予約済みでない場合
	OK_DISABLE = 3,	// 作戦に参加できない場合
}
