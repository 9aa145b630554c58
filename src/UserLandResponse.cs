/// <summary>
/// Receives the UserLand reply. The fields array starts null and becomes non-null only if the
/// helper parser assigns it. ParseResponse steps that parser and records a thrown exception with
/// SetException before stopping.
/// </summary>
public class UserLandResponse : ServerWebResponse
{
	public SSvUserLand[] fields;

	public UserLandResponse()
	{
		fields = null;

		__type = "UserLand";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserLandResponse(dictionary, this);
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
