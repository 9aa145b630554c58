/// <summary>
/// 同盟画面の定数.
/// </summary>
public class AllianceScreen
{
	/// <summary>
	/// ホワイトボードの要求 (the "request_list" scene argument), bits: both together are 3.
	/// </summary>
	public enum WhiteBoardReqList
	{
		FirstRankAnnounce = 1,	// １位発表
		Ranking = 2,			// 結果確定
	}
}
