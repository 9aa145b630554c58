/// <summary>
/// Receives the BattleQuestBegin reply: battle_sche_info starts as an empty SSvWarInfo, and
/// ParseResponse advances the helper's parser one step per yield, guarding only MoveNext because C#
/// forbids a yield inside a try that has a catch.
/// </summary>
public class BattleQuestBeginResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public BattleQuestBeginResponse()
	{
		battle_sche_info = new SSvWarInfo();

		__type = "BattleQuestBegin";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_BattleQuestBeginResponse(dictionary, this);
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
