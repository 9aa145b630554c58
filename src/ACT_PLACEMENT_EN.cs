/// <summary>
/// Enemy placement ids, read as Int16: the index of CActPlacementEnNameData.s_ActPlacementEnNameData.
/// STG01_F00_PL00_000 is its first entry; MAX is its entry count, 1193. NONE (-1) is no placement.
/// </summary>
public enum ACT_PLACEMENT_EN : short
{
	NONE = -1,
	STG01_F00_PL00_000 = 0,
	MAX = 1193
}
