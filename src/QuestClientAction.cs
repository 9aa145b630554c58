/// <summary>
/// クライアントアクションクエストの番号 (the index into PlayerContext.actionList). The other
/// client actions use 0, 1, 2 and 14 as plain numbers; this one has no number in the source and
/// takes the next one.
/// </summary>
public static class QuestClientAction
{
	// ピンチ拡大
	public const int LOVEPLUS = 15;
}
