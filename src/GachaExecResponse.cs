/*
 * Receives the result of a GachaExec draw: three int fields, resource and pack records, and arrays
 * of drawn items by kind. The constructor zeroes the ints, creates empty resource and pack
 * objects, and leaves every array null. ParseResponse then lets the shared helper fill this
 * instance step by step; if the helper throws, it records the exception through SetException and
 * ends early.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ガチャ排出リクエスト
/// </summary>
public class GachaExecResponse : ServerWebResponse
{
	public int id;
	public int is_use_present_box;
	public int next_multi_num;
	public SSvResourceInfo resource;
	public SSvGachaPack	pack;
	public SSvGachaPack[] packs;
	public SSvMobileSuit[] monster_list;
	public SSvSupporter[] supporter_list;
	public SSvPilot[] pilot_list;
	public SSvGachaOrder[] order_list;
	public SSvGachaPrize[] other_list;

	public GachaExecResponse()
	{
		id = 0;
		is_use_present_box = 0;
		next_multi_num = 0;
		resource = new SSvResourceInfo();
		pack = new SSvGachaPack();
		packs = null;
		monster_list = null;
		supporter_list = null;
		pilot_list = null;
		order_list = null;
		other_list = null;

		__type = "GachaExec";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_GachaExecResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
