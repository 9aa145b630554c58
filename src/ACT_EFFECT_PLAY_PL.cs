/// <summary>
/// Player effect plays. TA_ACTIVE_REMBO_END_FRONT_KIDS is 0, the first row that the lookup falls back
/// to; the table's size comes from its data (ActLoadData),
/// so the upper bound MAX is the largest int and cuts no row.
/// </summary>
public enum ACT_EFFECT_PLAY_PL
{
	TA_ACTIVE_REMBO_END_FRONT_KIDS = 0,
	MAX = int.MaxValue
}
