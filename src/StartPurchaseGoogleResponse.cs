/// <summary>
/// Holds the StartPurchaseGoogle reply fields, which start at 0 and empty strings so any the parser
/// leaves unset are not null. ParseResponse walks the helper's parser one step per yield. On an
/// exception it passes the exception to SetException and stops.
/// </summary>
public class StartPurchaseGoogleResponse : ServerWebResponse
{
	public int need_parental_confirm;
	public string item_id;
	public string uniq_id;

	public StartPurchaseGoogleResponse()
	{
		need_parental_confirm = 0;
		item_id = string.Empty;
		uniq_id = string.Empty;

		__type = "StartPurchaseGoogle";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_StartPurchaseGoogleResponse(dictionary, this);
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
