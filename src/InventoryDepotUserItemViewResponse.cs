/*
 * Holds the InventoryDepotUserItemView result: the page values and card counts start at zero and
 * consume at a new SSvInventoryStore. ParseResponse fills them through ServerResponseParseHelper,
 * breaking off at the first exception and handing it to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryDepotUserItemViewResponse : ServerWebResponse {

	public Int32 cur_page;
	public Int32 max_page;
	public SSvInventoryStore consume;
	public Int32 card_cur_num;
	public Int32 card_max_num;


	public InventoryDepotUserItemViewResponse() : base() {

		this.cur_page = 0;
		this.max_page = 0;
		this.consume = new SSvInventoryStore();
		this.card_cur_num = 0;
		this.card_max_num = 0;

this.__type = "InventoryDepotUserItemView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryDepotUserItemViewResponse(dictionary, this);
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
