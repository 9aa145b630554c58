/*
 * Receives the BlockuserDelete reply: a page of blockuser_list records with cur_page, total_num
 * and max_page, which keep their null and zero defaults until the parse helper writes this
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class BlockuserDeleteResponse : ServerWebResponse{
	public SSvBlockuserList[] blockuser_list;
	public int	cur_page;
	public int	total_num;
	public int	max_page;

	public BlockuserDeleteResponse() {
		blockuser_list = null;
		cur_page = 0;
		total_num = 0;
		max_page = 0;
		__type = "BlockuserDelete";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_BlockuserDeleteResponse(dictionary, this);
		while(true)
		{
			// A yield cannot sit inside a try that has a catch, so each MoveNext runs in the try
			// and the yield follows it. An exception is stored with SetException and ends parsing
			// instead of reaching the caller.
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
