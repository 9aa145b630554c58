/// <summary>
/// バトル開催中フラグ (is_battle_now), an int flag.
/// </summary>
public enum IsBattleNow
{
	NOT_STARTED = 0,
}
