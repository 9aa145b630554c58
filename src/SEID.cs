/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes). SeDef does not list this cue, so it takes the
/// first id after SeDef.SE_CUENUM.
/// </summary>
public static class SEID
{
	public const int JQ_DATA_BATTLE = SeDef.SE_CUENUM;
}
