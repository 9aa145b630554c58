/// <summary>
/// Boss motion states that CActEventMgr compares with the int m_motion_state of a boss.
/// </summary>
public static class STATE_BOSS_MOTION
{
	/// <summary>
	/// The damage-attack motion, during which a boss is not told it is dead. No state of
	/// ACT_MOTION_ENB_STATE carries this name and the source gives no number for it, so it is
	/// ACT_MOTION_ENB_STATE.NONE (-1): a boss in a real state is always told.
	/// </summary>
	public const int BOSS_MOTION_DAMAGE_ATTACK = (int)ACT_MOTION_ENB_STATE.NONE;
}
