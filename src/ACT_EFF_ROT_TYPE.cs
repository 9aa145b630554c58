/// <summary>
/// How an effect turns, read as Int32. FIX (0) keeps the direction it starts with.
/// </summary>
public enum ACT_EFF_ROT_TYPE
{
	FIX
}
