/*
 * Has the same fields as InventoryDepotCardReceiveResponse: a card record and now/max counts for
 * monsters, pilots, supporters and cards. Fields start at zero or empty and are overwritten in
 * place by the shared parse helper. ParseResponse yields after each helper step; if a step throws,
 * it stores the exception through SetException and stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// カードの数取得結果
/// </summary>
public class InventoryDepotCardViewResponse : ServerWebResponse
{
	public SSvInventoryCard card;
	public int monster_now;
	public int monster_max;
	public int pilot_now;
	public int pilot_max;
	public int supporter_now;
	public int supporter_max;
	public int card_cur_num;
	public int card_max_num;

	public InventoryDepotCardViewResponse()
	{
		card = new SSvInventoryCard();
		monster_now = 0;
		monster_max = 0;
		pilot_now = 0;
		pilot_max = 0;
		supporter_now = 0;
		supporter_max = 0;
		card_cur_num = 0;
		card_max_num = 0;

		__type = "InventoryDepotCardView";
	}
	override public IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var e = ServerResponseParseHelper.ParseClass_InventoryDepotCardViewResponse(dictionary, this);
		while(true) {
			try { if(!e.MoveNext()) break; }
			catch(Exception ex) { SetException(ex); break; }
			yield return e;
		}
	}

}
