/*
 * Has the same fields and defaults as GachaExecResponse: three ints, resource and pack records
 * created empty, and six arrays left null. Only the parse helper it calls differs. ParseResponse
 * steps that helper and yields after each step; on an exception it stores it with SetException and
 * stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// チュートリアル2回目ガチャ実施結果取得
/// </summary>
public class Tutorial2GachaExecResponse : ServerWebResponse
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

	public Tutorial2GachaExecResponse()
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

		__type = "Tutorial2GachaExec";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_Tutorial2GachaExecResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
