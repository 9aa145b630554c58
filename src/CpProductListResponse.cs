/// <summary>
/// Receives the CpProductList reply. product_list starts null and stays null unless the helper
/// parser assigns it, so readers must check it before use. ParseResponse steps that parser and
/// records any exception through SetException.
/// </summary>
public class CpProductListResponse : ServerWebResponse
{
	public SSvProductID[] product_list;

	public CpProductListResponse()
	{
		product_list = null;

		__type = "CpProductList";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_CpProductListResponse(dictionary, this);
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
