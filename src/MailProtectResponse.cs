/*
 * Has no fields of its own: the MailProtect reply goes to the parse helper, and exceptions are
 * caught into SetException rather than thrown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class MailProtectResponse : ServerWebResponse{

	public MailProtectResponse() {
		__type = "MailProtect";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_MailProtectResponse(dictionary, this);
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
