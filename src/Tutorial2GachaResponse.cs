/*
 * Matches GachaResponse field for field: monster, supporter and pilot now/max counts, a packs
 * array, a resource record and three recommendation arrays. Counts start at zero, resource starts
 * empty and the arrays stay null until the Tutorial2Gacha parse helper fills this object.
 * ParseResponse records any exception through SetException and ends the iteration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// チュートリアル2回目ガチャ実施
/// </summary>
public class Tutorial2GachaResponse : ServerWebResponse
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

	public Tutorial2GachaResponse()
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

		__type = "Tutorial2Gacha";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_Tutorial2GachaResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
