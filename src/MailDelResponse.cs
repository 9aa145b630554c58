/*
 * Has no data fields: the MailDel reply passes through the parse helper, and any exception it
 * raises is stored with SetException rather than rethrown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class MailDelResponse : ServerWebResponse{

	public MailDelResponse() {
		__type = "MailDel";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_MailDelResponse(dictionary, this);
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
			// The helper enumerator itself is yielded on each step, not its Current value.
			yield return enu;
		}
	}
}
