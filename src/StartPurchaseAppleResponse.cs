/// <summary>
/// Receives the StartPurchaseApple reply: need_parental_confirm, item_id and uniq_id, preset to 0
/// and empty strings so a field the parser leaves alone is not null. ParseResponse steps the
/// helper's parser and stores the first exception via SetException, which ends iteration.
/// </summary>
public class StartPurchaseAppleResponse : ServerWebResponse
{
	public int need_parental_confirm;
	public string item_id;
	public string uniq_id;

	public StartPurchaseAppleResponse()
	{
		need_parental_confirm = 0;
		item_id = string.Empty;
		uniq_id = string.Empty;

		__type = "StartPurchaseApple";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_StartPurchaseAppleResponse(dictionary, this);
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
