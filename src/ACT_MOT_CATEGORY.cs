/// <summary>
/// Motion category of a player motion, read as Int16. No value is named in code.
/// </summary>
public enum ACT_MOT_CATEGORY : short
{
}
