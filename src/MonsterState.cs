/// <summary>
/// カードの表示状態 (view_state), for the card's status icon, as GameDef.VIEW_STATE_*.
/// </summary>
public enum MonsterState
{
	Repair = GameDef.VIEW_STATE_RECOVER,
	Auction = GameDef.VIEW_STATE_AUCTION,
	Lock = GameDef.VIEW_STATE_LOCKED,
}
