/// <summary>
/// 闘技場の入場状態 (ArenaSelectResponse.is_lock_practice / is_lock_event): 1 is locked.
/// </summary>
public enum COLOSSEUM_ENTRY_TYPE
{
	CE_LOCK = 1,
}
