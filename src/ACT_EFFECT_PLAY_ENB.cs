/// <summary>
/// Enemy boss effect plays. B102_FUDO_A1_1_KIDS is 0, the first row that the lookup falls back to;
/// MAX is the upper bound.
/// </summary>
public enum ACT_EFFECT_PLAY_ENB
{
	B102_FUDO_A1_1_KIDS = 0,
	MAX
}
