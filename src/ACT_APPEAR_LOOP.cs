/// <summary>
/// What an enemy does after it appears, read as Int32: LOOP appears again, DEAD appears when
/// another is removed.
/// </summary>
public enum ACT_APPEAR_LOOP
{
	LOOP,
	DEAD
}
