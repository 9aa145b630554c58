/*
 * Holds the chat start reply: an array of chat rooms and an integer black_list, both filled by the
 * shared parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatStartResponse : ServerWebResponse
{
	public SSvChatRoom[] room;
	public int[] black_list;

	/// <summary>
	/// Both arrays start null. If parsing stops on an exception before reaching them, they remain
	/// null.
	/// </summary>
	public ChatStartResponse()
	{
		this.room = null;
		this.black_list = null;
		this.__type = "ChatStart";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatStartResponse(dictionary, this);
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
