using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives the user social map: the echoed filters, the player, user and alliance lists, both feed
/// lists, resources, prize counts, push text and skit data. The four arrays start as null, while
/// the objects start as new, empty instances, so they are never null before parsing.
/// </summary>
public class SocialMapResponse : ServerWebResponse
{
	public int filter;
	public int filter_level;
	public SSvSocialMapUser player;
	public SSvSocialMapUser[] user_list;
	public SSvSocialMapUser[] alliance_list;
	public SSvSocialMapFeed[] own_feeds;
	public SSvSocialMapFeed[] alliance_feeds;
	public SSvResourceInfo resource;
	public SSvSocialPrizeCount prize_count;
	/// <summary>
	/// The push fields default to 0 and empty strings until parsed.
	/// </summary>
	public int disp_push;
	public string push_title;
	public string push_message;
	public SSvSkit skit;
	
	public SocialMapResponse()
	{
		filter = 0;
		filter_level = 0;
		player = new SSvSocialMapUser();
		user_list = null;
		alliance_list = null;
		own_feeds = null;
		alliance_feeds = null;
		resource = new SSvResourceInfo();
		prize_count = new SSvSocialPrizeCount();
		disp_push = 0;
		push_title = string.Empty;
		push_message = string.Empty;
		skit = new SSvSkit();
		__type = "SocialMap";
	}
	
	/// <summary>
	/// Steps the helper; an exception ends parsing and is stored with SetException.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_SocialMapResponse(dictionary, this);
		for (;;) {
			try {
				if (!e.MoveNext ()) {
					break;
				}
			} catch (Exception ex) {
				SetException (ex);
				break;
			}
			yield return e;
		}
	}
}
