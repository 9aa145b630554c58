/*
 * Result of FriendSendMessage with no fields of its own; ParseResponse steps the shared helper and
 * stores any thrown exception through SetException instead of letting it escape.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// フレンドへのメッセージを送る結果
/// </summary>
public class FriendSendMessageResponse : ServerWebResponse
{
	public FriendSendMessageResponse()
	{
		__type = "FriendSendMessage";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_FriendSendMessageResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
