/// <summary>
/// Receives the UserProfileSetIcon reply, which carries no fields. ParseResponse runs the matching
/// helper parser one step per yield. When a step throws, it records the exception with SetException
/// and stops.
/// </summary>
public class UserProfileSetIconResponse : ServerWebResponse
{
	public UserProfileSetIconResponse()
	{

		__type = "UserProfileSetIcon";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserProfileSetIconResponse(dictionary, this);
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
