/// <summary>
/// SE番号 (the cue ids SeManager.PlaySE takes).
/// </summary>
public static class SeDefine
{
	// A name with a counterpart in SeDef takes its id; SeDef does not list MENU_BUTTON, so it takes
	// the first id after SeDef.SE_CUENUM.
	public static class SE_ID
	{
		public const int MENU_BUTTON = SeDef.SE_CUENUM;
		// コンテナ発見
		public const int DISCOVERY_CONTAINER = SeDef.SE_FLD_CONTAINER_FIND;
	}
}
