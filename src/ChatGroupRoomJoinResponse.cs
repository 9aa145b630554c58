/*
 * Holds the reply to a room join: the is_already_free flag, a join_room number and a message. The
 * shared parse helper fills all three.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatGroupRoomJoinResponse : ServerWebResponse
{
	public sbyte is_already_free;
	public int join_room;
	public string message;

	/// <summary>
	/// All three fields start at neutral values, 0, 0 and empty, so a reply that fails to parse
	/// leaves them at these values rather than null.
	/// </summary>
	public ChatGroupRoomJoinResponse()
	{
		this.is_already_free = 0;
		this.join_room = 0;
		this.message = string.Empty;
		this.__type = "ChatGroupRoomJoin";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatGroupRoomJoinResponse(dictionary, this);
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
			// An exception from MoveNext is caught above and passed to SetException, and the loop
			// ends instead of yielding again.
			yield return en;
		}
		yield break;
	}
}
