/// <summary>
/// Enemy effect plays. KO_001_A1_1_KIDS is 0, the first row that the lookup falls back to; MAX is
/// the upper bound.
/// </summary>
public enum ACT_EFFECT_PLAY_EN
{
	KO_001_A1_1_KIDS = 0,
	MAX
}
