/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes). SeDef does not list this cue, so it takes the
/// first id after SeDef.SE_CUENUM.
/// </summary>
public static class SEObject
{
	public const int Info = SeDef.SE_CUENUM;
}
