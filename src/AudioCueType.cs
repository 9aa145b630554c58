/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes). SeDef does not list these cues, so they are
/// numbered in the order of their names after SeDef.SE_CUENUM.
/// </summary>
public static class AudioCueType
{
	public const int SE_FUNCTION1 = SeDef.SE_CUENUM;
	public const int SE_UI_2ND_DECIDE = SeDef.SE_CUENUM + 1;
}
