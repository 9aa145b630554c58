/*
 * Holds one page of gacha history: cur_page, max_page, total_num and the history array, which
 * stays null until the shared helper parses the reply into this object. Any exception raised
 * during parsing is recorded through SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャ履歴リクエスト
/// </summary>
public class GachaHistoryListResponse : ServerWebResponse
{
	public int cur_page;
	public int max_page;
	public int total_num;
	public SSvGachaHistory[] history;

	public GachaHistoryListResponse()
	{
		cur_page = 0;
		max_page = 0;
		total_num = 0;
		history	= null;

		__type = "GachaHistoryList";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_GachaHistoryListResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
