/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes).
/// </summary>
public static class SEEntry
{
	// SeDef does not list these cues, so they are numbered in the order of their names after
	// SeDef.SE_CUENUM.
	public static class Type
	{
		public const int SE_314 = SeDef.SE_CUENUM;
		public const int SE_444 = SeDef.SE_CUENUM + 1;
	}
}
