/// <summary>
/// Type of an enemy, read as SByte from the enemy data. No value is named in code.
/// </summary>
public enum ACT_ENEMY_TYPE : sbyte
{
}
