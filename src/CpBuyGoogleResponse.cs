/// <summary>
/// Holds the CpBuyGoogle reply: a resource record and cp_destination, preset to an empty
/// SSvResourceInfo and 0. ParseResponse fills them by stepping the matching helper parser, and
/// stops on the first exception after passing it to SetException.
/// </summary>
public class CpBuyGoogleResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public int cp_destination;

	public CpBuyGoogleResponse()
	{
		resource = new SSvResourceInfo();
		cp_destination = 0;

		__type = "CpBuyGoogle";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_CpBuyGoogleResponse(dictionary, this);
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
