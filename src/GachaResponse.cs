/*
 * Reply of the Gacha call: current and maximum counts for monsters, supporters and pilots, the
 * packs array, a resource record and three recommendation arrays. The constructor zeroes the
 * counts, creates an empty resource record and leaves the arrays null. ParseResponse lets the
 * shared helper fill this instance and routes any exception to SetException, which ends the
 * iteration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャ排出リクエスト
/// </summary>
public class GachaResponse : ServerWebResponse
{
	public int monster_now;
	public int monster_max;
	public int supporter_now;
	public int supporter_max;
	public int pilot_now;
	public int pilot_max;
	public SSvGachaPack[] packs;
	public SSvResourceInfo resource;
	public SSvMobileSuit[] recommend_monster_list;
	public SSvPilot[] recommend_pilot_list;
	public SSvSupporter[] recommend_supporter_list;

	public GachaResponse()
	{
		monster_now = 0;
		monster_max = 0;
		supporter_now = 0;
		supporter_max = 0;
		pilot_now = 0;
		pilot_max = 0;
		packs = null;
		resource = new SSvResourceInfo();
		recommend_monster_list = null;
		recommend_pilot_list = null;
		recommend_supporter_list = null;

		__type = "Gacha";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_GachaResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
