/// <summary>
/// Declares no fields of its own, so only members inherited from ServerWebResponse can hold reply
/// data. ParseResponse still runs ParseClass_BattleSetJoinNationResponse and stores any exception
/// through SetException.
/// </summary>
public class BattleSetJoinNationResponse : ServerWebResponse
{

	public BattleSetJoinNationResponse()
	{
		__type = "BattleSetJoinNation";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleSetJoinNationResponse(dictionary, this);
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
