/// <summary>
/// Player motion states. NONE is -1, the value of an empty attack request (ActManipulateAttack.type),
/// so the states start at 0. The code uses states 63, 64 and 69 to 86 by number (CActFlyManager,
/// CActPlayer), and IsKeyLoopOKMotion lists the three CHARGE states among 69 to 86, where 72 to 74
/// are the numbers it leaves for them. The table's size comes from its data (ActLoadData), so the
/// upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_MOTION_PL_STATE
{
	NONE = -1,
	/// <summary>
	/// The first state, 0: the lower bound that the GetActMotionPl*State lookups check and fall
	/// back to.
	/// </summary>
	SF,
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
	ATTACK21,
	ATTACK22,
	ATTACK23,
	ATTACK24,
	ATTACK25,
	ATTACK26,
	ATTACK27,
	ATTACK28,
	ATTACK29,
	ATTACK30,
	IDLE,
	RUN_ATTACK_NORMAL_A,
	RUN_ATTACK_NORMAL_B,
	RUN_ATTACK_NORMAL_C,
	RUN_ATTACK_NORMAL_D,
	IDLE_CANCEL,
	RUN_STOP_CANCEL,
	CHARGE_ATTACK_RUN_CHARGE_WAIT = 72,
	CHARGE_ATTACK_RUN_CONST_CHARGE_WAIT,
	CHARGE_ATTACK_RUN_CHARGE_WAIT_SP_EMPTY,
	MAX = int.MaxValue
}
