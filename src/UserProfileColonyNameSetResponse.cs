/// <summary>
/// Holds the UserProfileColonyNameSet reply, which has no fields of its own. ParseResponse still
/// runs the helper's parser step by step so errors reach SetException, and iteration ends at the
/// first one.
/// </summary>
public class UserProfileColonyNameSetResponse : ServerWebResponse
{
	public UserProfileColonyNameSetResponse()
	{

		__type = "UserProfileColonyNameSet";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserProfileColonyNameSetResponse(dictionary, this);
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
