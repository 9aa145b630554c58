/*
 * Reply to BattleQuickEntryCancel, with the room list, the personal and info records, and an
 * is_begin value, filled by the parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickEntryCancelResponse : ServerWebResponse
{
	public SSvBattleQuickRoom[] room_list;

	public SSvBattleQuickPersonal personal;

	public SSvBattleQuickInfo info;

	public int is_begin;

	public BattleQuickEntryCancelResponse()
	{
		this.room_list = null;
		this.personal = new SSvBattleQuickPersonal();
		this.info = new SSvBattleQuickInfo();
		// is_begin is an int, not a bool, and starts at 0; room_list starts null, while personal
		// and info start as new objects.
		this.is_begin = 0;
		this.__type = "BattleQuickEntryCancel";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickEntryCancelResponse(dictionary, this);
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
