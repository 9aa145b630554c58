/// <summary>
/// Eight camera modes are numbered 0 to 7, with MAX equal to 8.
/// </summary>
public enum ACT_CAMERA_TYPE
{
	NORMAL,
	KUBIHURI,
	MOTION,
	MOTION_ADD,
	TARGET,
	TARGET_LOCK,
	TARGET_KOTEI,
	STOP,
	MAX
}
