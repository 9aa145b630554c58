/// <summary>
/// Treasure levels 1 to 3 after NONE (0); MAX is 4.
/// </summary>
public enum ACT_TREASURE_TYPE
{
	NONE = 0,
	LV_1,
	LV_2,
	LV_3,

	MAX
}
