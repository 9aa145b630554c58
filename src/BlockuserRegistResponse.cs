/*
 * Receives the BlockuserRegist reply as a page of blockuser_list records with cur_page, total_num
 * and max_page. These stay at null and zero until the parse helper writes them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class BlockuserRegistResponse : ServerWebResponse{
	public SSvBlockuserList[] blockuser_list;
	public int	cur_page;
	public int	total_num;
	public int	max_page;

	public BlockuserRegistResponse() {
		blockuser_list = null;
		cur_page = 0;
		total_num = 0;
		max_page = 0;
		__type = "BlockuserRegist";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_BlockuserRegistResponse(dictionary, this);
		while(true)
		{
			// The try wraps only MoveNext, since a yield may not appear in a try with a catch. On
			// failure SetException keeps the exception and parsing ends.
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
