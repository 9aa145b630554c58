/*
 * Receives the result of creating a group room: an array of group rooms and a message string. The
 * shared helper fills both.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatGroupRoomCreateResponse : ServerWebResponse
{
	public SSvChatGroupRoom[] group_room_array;
	public string message;

	/// <summary>
	/// group_room_array stays null and message stays empty until the parse helper assigns them.
	/// They keep these values if parsing stops on an exception before reaching them.
	/// </summary>
	public ChatGroupRoomCreateResponse()
	{
		this.group_room_array = null;
		this.message = string.Empty;
		this.__type = "ChatGroupRoomCreate";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatGroupRoomCreateResponse(dictionary, this);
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
			// The yield sits outside the try because C# does not allow yield return inside a try
			// block that has a catch clause.
			yield return en;
		}
		yield break;
	}
}
