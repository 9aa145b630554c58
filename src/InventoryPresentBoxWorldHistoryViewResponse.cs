/*
 * Holds the InventoryPresentBoxWorldHistoryView result, with zero counts until ParseResponse fills
 * it through the helper; the first exception goes to SetException and ends parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryPresentBoxWorldHistoryViewResponse : ServerWebResponse {

	public Int32 total_num;
	public Int32 filter_world;
	public Int32 page;
	public Int32 page_max;
	public SSvInventoryPresentboxHistoryItem[] presents;


	public InventoryPresentBoxWorldHistoryViewResponse() : base() {

		this.total_num = 0;
		this.filter_world = 0;
		this.page = 0;
		this.page_max = 0;
		// presents starts as null, so a failed parse can leave it null.
		this.presents = null;

this.__type = "InventoryPresentBoxWorldHistoryView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryPresentBoxWorldHistoryViewResponse(dictionary, this);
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
