/*
 * Holds the chat reply: an array of chat messages and an interval value, both set by the shared
 * parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatResponse : ServerWebResponse
{
	public SSvChatMessage[] chat;
	public int interval;

	/// <summary>
	/// chat starts null and interval starts at 0; any field the helper has not reached keeps this
	/// default.
	/// </summary>
	public ChatResponse()
	{
		this.chat = null;
		this.interval = 0;
		this.__type = "Chat";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatResponse(dictionary, this);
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
