/// <summary>
/// How an enemy AI picks its target, read as SByte from the AI data; the order follows the switch in
/// CActEnemy.
/// </summary>
public enum ACT_AI_TGT_TYPE : sbyte
{
	IKARI,
	CLOSE,
	FAR,
	RANDOM,
	RANDOM_NOT_TGT
}
