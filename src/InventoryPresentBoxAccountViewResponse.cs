/*
 * Holds the InventoryPresentBoxAccountView result. ParseResponse fills it through
 * ServerResponseParseHelper, stopping at the first exception and passing it to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryPresentBoxAccountViewResponse : ServerWebResponse {

	public Int32 total_num;
	public Int32 page;
	public Int32 page_max;
	public Int32 acount_total_num;
	public SSvInventoryPresentboxItem[] presents;
	public SSvInventoryPresentboxTabInfo[] world_total;


	public InventoryPresentBoxAccountViewResponse() : base() {

		this.total_num = 0;
		this.page = 0;
		this.page_max = 0;
		this.acount_total_num = 0;
		// Both arrays start as null, so code that reads presents or world_total before parsing, or
		// after a parse that failed, must allow for null.
		this.presents = null;
		this.world_total = null;

this.__type = "InventoryPresentBoxAccountView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryPresentBoxAccountViewResponse(dictionary, this);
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
