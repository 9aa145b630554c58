/*
 * Carries no fields of its own: the InviteCodeCheck reply goes to the parse helper, and any
 * exception it throws is stored through SetException rather than rethrown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class InviteCodeCheckResponse : ServerWebResponse{
	public InviteCodeCheckResponse() {
		__type = "InviteCodeCheck";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_InviteCodeCheckResponse(dictionary, this);
		while(true)
		{
			try
			{
				if(!enu.MoveNext())
				{
					break;
				}
			}
			catch(System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enu;
		}
	}
}
