/// <summary>
/// When an effect is stopped by force, read as Byte: FORCE or FORCE_DEAD (when its owner dies).
/// </summary>
public enum ACT_EFF_FORCE_TYPE : byte
{
	FORCE = 1,
	FORCE_DEAD
}
