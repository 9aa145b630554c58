/*
 * Receives the alliance social map: the echoed filters, the player's alliance, the alliance list,
 * own feeds, push text and skit data. Single objects start as new instances and strings as empty,
 * while the arrays stay null until the helper parses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class SocialMapAllianceResponse : ServerWebResponse
{
	public int filter;
	public int filter_level;
	public SSvSocialMapAlliance player_alliance;
	public SSvSocialMapAlliance[] alliance_list;
	public SSvSocialMapFeed[] own_feeds;
	/// <summary>
	/// disp_push, push_title and push_message start as 0 and empty strings before parsing.
	/// </summary>
	public int disp_push;
	public string push_title;
	public string push_message;
	public SSvSkit skit;
	
	public SocialMapAllianceResponse()
	{
		filter = 0;
		filter_level = 0;
		player_alliance = new SSvSocialMapAlliance();
		alliance_list = null;
		own_feeds = null;
		disp_push = 0;
		push_title = string.Empty;
		push_message = string.Empty;
		skit = new SSvSkit();
		__type = "SocialMapAlliance";
	}
	
	/// <summary>
	/// A parse failure is recorded with SetException and the loop exits.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_SocialMapAllianceResponse(dictionary, this);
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
