/// <summary>
/// Appearance state of an enemy: NONE (0) not placed, APPEAR_WAIT waiting to appear, NOW on the field.
/// </summary>
public enum ACT_ENEMY_STATE
{
	NONE,
	APPEAR_WAIT,
	NOW
}
