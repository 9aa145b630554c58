/// <summary>
/// Shape of an attack hit, read as SByte: SPHERE (0) or CAPSULE.
/// </summary>
public enum ACT_ATTACK_COLI_TYPE : sbyte
{
	SPHERE,
	CAPSULE
}
