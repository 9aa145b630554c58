/// <summary>
/// Shake levels run from 0 to 5; NONE and NUM alias SHAKE_NONE and MAX (6).
/// </summary>
public enum ACT_CAMERA_SHAKE
{
	SHAKE_NONE,
	SHAKE_1,
	SHAKE_2,
	SHAKE_3,
	SHAKE_4,
	SHAKE_5,
	MAX,
	NONE = SHAKE_NONE,
	NUM = MAX
}
