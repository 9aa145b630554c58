/// <summary>
/// Enemy motion states. NONE is -1, the value m_motion_state holds when no state is set, so the
/// states start at 0; MAX is their count.
/// </summary>
public enum ACT_MOTION_EN_STATE
{
	NONE = -1,
	/// <summary>
	/// The first state, 0: the lower bound that the GetActMotionEn*_state lookups check and fall
	/// back to.
	/// </summary>
	SF,
	/// <summary>
	/// ATTACK01 to ATTACK20 are consecutive and come before SHUTUGEN: CActEnemy treats an
	/// action below SHUTUGEN as an attack.
	/// </summary>
	ATTACK01,
	ATTACK02,
	ATTACK03,
	ATTACK04,
	ATTACK05,
	ATTACK06,
	ATTACK07,
	ATTACK08,
	ATTACK09,
	ATTACK10,
	ATTACK11,
	ATTACK12,
	ATTACK13,
	ATTACK14,
	ATTACK15,
	ATTACK16,
	ATTACK17,
	ATTACK18,
	ATTACK19,
	ATTACK20,
	STAND,
	SLEEP,
	SHUTUGEN,
	DOWN,
	SMN_END,
	VERNIER_START,
	VERNIER_LOOP,
	VERNIER_END,
	IDLE,
	RUN,
	WALK_FRONT,
	WALK_BACK,
	WALK_LEFT,
	WALK_RIGHT,
	CATCH_MOVE,
	CATCH_IDLE,
	EMOTION01,
	FUKI_F_START,
	FUKI_F_LOOP,
	FUKI_DOWN_AO,
	FUKI_B_START,
	FUKI_B_LOOP,
	FUKI_DOWN_UT,
	AI_EMOTION,
	DEAD_END_FAINT,
	DEAD_END_DIE,
	DEAD_DOWN,
	DEAD_FAINT,
	CATCH_DEAD,
	STUN,
	STUN_END,
	YARARE_F_DOWN_L,
	SMN_START,
	MAX
}
