/*
 * Reply to BattleBingoReceive, carrying the bingo sheets, quests, a resource record, possessed
 * items and a news icon record, all filled by the parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleBingoReceiveResponse : ServerWebResponse
{
	public SSvBattleBingoSheet[] bingo_sheet_list;

	public SSvQuest[] quest;

	public SSvResourceInfo resource;

	public SSvItem[] possess_items;

	public SSvNewsIcon news;

	public BattleBingoReceiveResponse()
	{
		this.bingo_sheet_list = null;
		this.quest = null;
		// resource and news start as new objects, not null, so they can be read even if the parse
		// leaves them alone; the three arrays start null.
		this.resource = new SSvResourceInfo();
		this.possess_items = null;
		this.news = new SSvNewsIcon();
		this.__type = "BattleBingoReceive";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleBingoReceiveResponse(dictionary, this);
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
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
