/*
 * Reply to BattleBingoReport, with the bingo sheet list and quests; it has the first two fields of
 * the receive reply but not the resource, items or news.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleBingoReportResponse : ServerWebResponse
{
	public SSvBattleBingoSheet[] bingo_sheet_list;

	public SSvQuest[] quest;

	public BattleBingoReportResponse()
	{
		this.bingo_sheet_list = null;
		this.quest = null;
		this.__type = "BattleBingoReport";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleBingoReportResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				// After SetException the loop ends, so any later steps of the helper never run.
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
