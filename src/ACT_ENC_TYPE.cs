/// <summary>
/// Encounter type of a player, read as SByte. No value is named in code.
/// </summary>
public enum ACT_ENC_TYPE : sbyte
{
}
