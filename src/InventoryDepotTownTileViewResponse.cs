/*
 * Holds the InventoryDepotTownTileView result: the page counts, the towntile object and
 * card_cur_num and card_max_num start at zero or empty, and ParseResponse fills them by stepping
 * the helper's enumerator, stopping at the first exception and passing it to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryDepotTownTileViewResponse : ServerWebResponse {

	public Int32 cur_page;
	public Int32 max_page;
	public SSvInventoryFacility towntile;
	public Int32 card_cur_num;
	public Int32 card_max_num;


	public InventoryDepotTownTileViewResponse() : base() {

		this.cur_page = 0;
		this.max_page = 0;
		this.towntile = new SSvInventoryFacility();
		this.card_cur_num = 0;
		this.card_max_num = 0;

this.__type = "InventoryDepotTownTileView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryDepotTownTileViewResponse(dictionary, this);
		while (true) {
			try {
				if (!_en.MoveNext()) {
					break;
				}
			}
			catch (Exception e) {
				SetException(e);
				break;
			}
			yield return _en;
		}
	}
}
