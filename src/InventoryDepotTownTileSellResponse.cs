/*
 * Holds the InventoryDepotTownTileSell result: the constructor gives zero page values and an empty
 * towntile, and ParseResponse steps the helper's enumerator, stopping at the first thrown
 * exception and recording it through SetException, so fields not yet filled keep those defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryDepotTownTileSellResponse : ServerWebResponse {

	public Int32 filter;
	public Int32 cur_page;
	public Int32 max_page;
	public SSvInventoryFacility towntile;


	public InventoryDepotTownTileSellResponse() : base() {

		this.filter = 0;
		this.cur_page = 0;
		this.max_page = 0;
		this.towntile = new SSvInventoryFacility();

this.__type = "InventoryDepotTownTileSell";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryDepotTownTileSellResponse(dictionary, this);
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
