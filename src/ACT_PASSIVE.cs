/// <summary>
/// Passive abilities, the index of the slot data ability values.
/// </summary>
public enum ACT_PASSIVE
{
	SELF_CURE_PROB,
	ENAGY_SAVE_HOSEI,
	BURST_BASE_UP,
	BURST_EXTRA_FRAME_UP,
	BURST_PASSIVE_BONUS,
	SABOTAGE_PROB
}
