/// <summary>
/// Fighting range of an enemy AI, read as SByte: CLOSE (0) or LONG.
/// </summary>
public enum ACT_AI_TYPE : sbyte
{
	CLOSE,
	LONG
}
