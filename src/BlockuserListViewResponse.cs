/*
 * Receives the BlockuserListView reply. It has the same four fields as the delete and register
 * replies, which start at null and zero until the parse helper fills this instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class BlockuserListViewResponse : ServerWebResponse{
	public SSvBlockuserList[] blockuser_list;
	public int	cur_page;
	public int	total_num;
	public int	max_page;

	public BlockuserListViewResponse() {
		blockuser_list = null;
		cur_page = 0;
		total_num = 0;
		max_page = 0;
		__type = "BlockuserListView";
	}

	public override IEnumerator ParseResponse( Dictionary<string,object> dictionary )
	{
		IEnumerator enu = ServerResponseParseHelper.ParseClass_BlockuserListViewResponse(dictionary, this);
		while(true)
		{
			// Each helper step runs inside the try because C# forbids a yield inside a try with a
			// catch. A thrown exception is recorded by SetException and stops the loop quietly.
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
