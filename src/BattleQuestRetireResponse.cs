/// <summary>
/// Receives the BattleQuestRetire reply into a fresh SSvWarInfo. ParseResponse runs the helper's
/// parser step by step and yields the parser itself each time. It stops at the parser's end or at
/// the first exception, which SetException records.
/// </summary>
public class BattleQuestRetireResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public BattleQuestRetireResponse()
	{
		battle_sche_info = new SSvWarInfo();

		__type = "BattleQuestRetire";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_BattleQuestRetireResponse(dictionary, this);
		while( true )
		{
			try
			{
				if( ! __enumerator.MoveNext() )
				{	// no more steps
					break;
				}
			}
			catch( System.Exception __exception )
			{
				SetException( __exception );
				break;
			}

			// yield next object
			yield return __enumerator;
		}
	}
}
