/// <summary>
/// Two values, BASE at 0 and GUARD at 1, so a default value is BASE.
/// </summary>
public enum ACT_DEF_TYPE
{
	BASE,
	GUARD
}
