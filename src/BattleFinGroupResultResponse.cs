/// <summary>
/// Holds the BattleFinGroupResult reply in two arrays, both null until
/// ParseClass_BattleFinGroupResultResponse fills them through ParseResponse. An exception while
/// parsing goes to SetException and ends the iteration, which can leave either array null.
/// </summary>
public class BattleFinGroupResultResponse : ServerWebResponse
{
	public SSvWarFinalNationStatusItem[] nation_status;
	public SSvWarPreFightInfo[] prefight_info;

	public BattleFinGroupResultResponse()
	{
		nation_status = null;
		prefight_info = null;

		__type = "BattleFinGroupResult";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleFinGroupResultResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!en.MoveNext()) break;
			}
			catch (System.Exception e)
			{
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}
