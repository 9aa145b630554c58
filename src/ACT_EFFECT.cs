/// <summary>
/// Effect ids, the index of CEffectManager.s_act_effect_data, read as Int16 (SByte in the fly data).
/// CEffectManager walks ids 0 to 392, so MAX is 393 and NONE (-1) lies outside the table. The named
/// ids keep the order of their prefabs in CActParticleName, whose first entry is act_arrow.
/// </summary>
public enum ACT_EFFECT : short
{
	NONE = -1,
	ACT_ARROW = 0,
	EF_ACT_SEIZE,
	EF_ACT_SEIZE_AREA,
	EF_CMN_DROPITEM_G_GET,
	EF_CMN_DROPITEM_Y_GET,
	MAX = 393
}
