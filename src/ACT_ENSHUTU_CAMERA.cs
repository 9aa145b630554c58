/// <summary>
/// Staging (enshutu) of a floor, read as SByte. 0 is no staging, so ON_GOAL1 is 1.
/// </summary>
public enum ACT_ENSHUTU_CAMERA : sbyte
{
	ON_GOAL1 = 1
}
