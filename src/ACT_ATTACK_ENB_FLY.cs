/// <summary>
/// Enemy boss projectile ids, the index of the boss fly table. No value is named in code.
/// </summary>
public enum ACT_ATTACK_ENB_FLY
{
}
