/*
 * Reply to BattleQuickRoomList, holding the quick battle rooms plus the personal, info and skit
 * records, filled by the parse helper through ParseResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleQuickRoomListResponse : ServerWebResponse
{
	public SSvBattleQuickRoom[] room_list;

	public SSvBattleQuickPersonal personal;

	public SSvBattleQuickInfo info;

	public SSvSkit skit;

	public BattleQuickRoomListResponse()
	{
		this.room_list = null;
		this.personal = new SSvBattleQuickPersonal();
		this.info = new SSvBattleQuickInfo();
		this.skit = new SSvSkit();
		this.__type = "BattleQuickRoomList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_BattleQuickRoomListResponse(dictionary, this);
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
			// Each step hands back the helper enumerator itself, not its Current value, so the
			// consumer receives the inner enumerator.
			yield return enumerator;
		}
		yield break;
	}
}
