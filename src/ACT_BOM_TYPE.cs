/// <summary>
/// Nine kinds are numbered from NONE at 0 to BOM_HIT_YUKA at 8.
/// </summary>
public enum ACT_BOM_TYPE
{
	NONE,
	TIME,
	HIT,
	HIT_YUKA,
	HIT_VECTOR,
	BOM,
	BOM_TIME,
	BOM_TIME_HIT,
	BOM_HIT_YUKA
}
