/// <summary>
/// Holds the BattleStartPosAreaSelect reply as a single SSvWarInfo. It is created in the
/// constructor, so it is non-null even when ParseResponse stops early after an exception has gone
/// to SetException.
/// </summary>
public class BattleStartPosAreaSelectResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public BattleStartPosAreaSelectResponse()
	{
		battle_sche_info = new SSvWarInfo();
		__type = "BattleStartPosAreaSelect";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleStartPosAreaSelectResponse(dictionary, this);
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
