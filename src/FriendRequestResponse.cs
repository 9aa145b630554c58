/*
 * Holds the parsed FriendRequest reply: counts, request and world arrays and a nested record, all
 * filled in place by the shared parse helper while ParseResponse is stepped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// フレンド要請情報一覧
/// </summary>
public class FriendRequestResponse : ServerWebResponse
{
	public int max_friend_num;
	public int friend_num;
	public int notification_num;
	public int req_num;
	public SSvFriendInfo[] request_list;
	public int world_id;
	public SSvFriendWorld[] world_list;
	public SSvSkit skit;

	public FriendRequestResponse()
	{
		max_friend_num = 0;
		friend_num = 0;
		notification_num = 0;
		req_num = 0;
		request_list = null;
		world_id = 0;
		world_list = null;
		skit = new SSvSkit();

		__type = "FriendRequest";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_FriendRequestResponse(dictionary, this);
		while(true) {
			// Only MoveNext sits in the try because C# forbids yield return inside a try block
			// that has a catch clause.
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
