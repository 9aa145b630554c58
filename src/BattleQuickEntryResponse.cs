/*
 * Reply to BattleQuickEntry, with the room list and the personal and info records; it has the same
 * fields as the cancel reply minus is_begin.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickEntryResponse : ServerWebResponse
{
	public SSvBattleQuickRoom[] room_list;

	public SSvBattleQuickPersonal personal;

	public SSvBattleQuickInfo info;

	public BattleQuickEntryResponse()
	{
		this.room_list = null;
		// personal and info are created up front, so they are not null before parsing; room_list
		// stays null until it is set.
		this.personal = new SSvBattleQuickPersonal();
		this.info = new SSvBattleQuickInfo();
		this.__type = "BattleQuickEntry";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickEntryResponse(dictionary, this);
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
