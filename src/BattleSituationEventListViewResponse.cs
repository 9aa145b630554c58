/*
 * Receives one page of event-list reports with its current and last page numbers. The lines stay
 * null until parsing sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleSituationEventListViewResponse : ServerWebResponse
{
	public int cur_page;
	public int max_page;
	public SSvBattleSituationReport[] lines;
	
	public BattleSituationEventListViewResponse()
	{
		cur_page = 0;
		max_page = 0;
		lines = null;
		__type = "BattleSituationEventListView";
	}
	
	/// <summary>
	/// Only MoveNext is wrapped in the try, because C# forbids yield return inside a try block that
	/// has a catch clause.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleSituationEventListViewResponse(dictionary, this);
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
