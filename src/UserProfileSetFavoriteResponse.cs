/// <summary>
/// Receives the UserProfileSetFavorite reply, which has no data fields. ParseResponse steps the
/// helper's parser and yields it after each step. It stops at the parser's end or at the first
/// exception, which it hands to SetException.
/// </summary>
public class UserProfileSetFavoriteResponse : ServerWebResponse
{
	public UserProfileSetFavoriteResponse()
	{

		__type = "UserProfileSetFavorite";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserProfileSetFavoriteResponse(dictionary, this);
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
