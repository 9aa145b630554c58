/*
 * Holds the chat entry reply: a key string and an array of room names. Both are filled by the
 * shared parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatEntryResponse : ServerWebResponse
{
	public string key;
	public string[] room_list;

	/// <summary>
	/// key starts empty and room_list starts null. These defaults stay in place for any field the
	/// helper has not reached when it stops.
	/// </summary>
	public ChatEntryResponse()
	{
		this.key = string.Empty;
		this.room_list = null;
		this.__type = "ChatEntry";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatEntryResponse(dictionary, this);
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
