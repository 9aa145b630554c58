/*
 * Holds the list of chat group rooms returned by the server, filled by the shared parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatGroupRoomListResponse : ServerWebResponse
{
	public SSvChatGroupRoom[] group_room_array;

	public ChatGroupRoomListResponse()
	{
		// group_room_array stays null until the helper assigns it, including when parsing stops on
		// an exception first.
		this.group_room_array = null;
		this.__type = "ChatGroupRoomList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatGroupRoomListResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				this.SetException(ex);
				break;
			}
			yield return en;
		}
		yield break;
	}
}
