/// <summary>
/// How a skill is aimed, read as Int16. No value is named in code.
/// </summary>
public enum ACT_SKILL_CONTROL_TYPE : short
{
}
