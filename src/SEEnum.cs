/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes). SeDef does not list this cue, so it takes the
/// first id after SeDef.SE_CUENUM.
/// </summary>
public static class SEEnum
{
	public const int COM_07 = SeDef.SE_CUENUM;
}
