/*
 * Receives one page of the MailInBox reply: an alliance id, mail_list records, cur_page and
 * max_page. These start at zero and null until the parse helper fills them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class MailInBoxResponse : ServerWebResponse{
	public int	alliance_id;
	public SSvMailRecList[] mail_list;
	public int	cur_page;
	public int	max_page;

	public MailInBoxResponse() {
		alliance_id = 0;
		mail_list = null;
		cur_page = 0;
		max_page = 0;
		__type = "MailInBox";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_MailInBoxResponse(dictionary, this);
		while(true)
		{
			// C# forbids a yield inside a try with a catch, so only MoveNext is tried.
			// SetException records any failure and stops parsing.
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
