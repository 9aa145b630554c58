/*
 * Holds one page of the attacked list: the current and last page numbers plus the raid lines. The
 * lines stay null until the shared parse helper fills them from the server dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleSituationAttackedListViewResponse : ServerWebResponse
{
	public int cur_page;
	public int max_page;
	public SSvBattleSituationRaid[] lines;
	
	public BattleSituationAttackedListViewResponse()
	{
		cur_page = 0;
		max_page = 0;
		lines = null;
		__type = "BattleSituationAttackedListView";
	}
	
	/// <summary>
	/// Steps the helper one item at a time. If a step throws, the error is stored through
	/// SetException and the loop ends quietly instead of passing the exception to the caller.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleSituationAttackedListViewResponse(dictionary, this);
		for (;;) {
			try {
				if (!e.MoveNext ()) {
					break;
				}
			} catch (Exception ex) {
				SetException (ex);
				break;
			}
			yield return e;
		}
	}
}
