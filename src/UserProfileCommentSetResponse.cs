/// <summary>
/// Receives the UserProfileCommentSet reply, which defines no data fields. ParseResponse advances
/// the matching helper parser one yield at a time. If a step throws, it stores the exception via
/// SetException and ends.
/// </summary>
public class UserProfileCommentSetResponse : ServerWebResponse
{
	public UserProfileCommentSetResponse()
	{

		__type = "UserProfileCommentSet";
	}

	public override System.Collections.IEnumerator ParseResponse( System.Collections.Generic.Dictionary<string, object> dictionary )
	{
		var __enumerator = ServerResponseParseHelper.ParseClass_UserProfileCommentSetResponse(dictionary, this);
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
