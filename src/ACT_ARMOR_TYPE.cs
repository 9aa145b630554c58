/// <summary>
/// Armour type of an enemy motion, read as SByte from the motion data. No value is named in code.
/// </summary>
public enum ACT_ARMOR_TYPE : sbyte
{
}
