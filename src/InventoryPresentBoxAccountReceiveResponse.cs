/*
 * Holds the InventoryPresentBoxAccountReceive result. Counts start at zero, the presents and
 * navi_info arrays at null and resource at a new SSvResourceInfo. ParseResponse fills them by
 * stepping the helper's enumerator, and on an exception it hands the exception to SetException and
 * stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryPresentBoxAccountReceiveResponse : ServerWebResponse {

	public Int32 total_num;
	public Int32 page;
	public Int32 page_max;
	public SSvInventoryPresentboxItem[] presents;
	public SSvInventoryPresentboxItemNaviInfo[] navi_info;
	public Int32 acount_total_num;
	public Int32 world_total_num;
	public SSvResourceInfo resource;


	public InventoryPresentBoxAccountReceiveResponse() : base() {

		this.total_num = 0;
		this.page = 0;
		this.page_max = 0;
		this.presents = null;
		this.navi_info = null;
		this.acount_total_num = 0;
		this.world_total_num = 0;
		// resource starts as an object rather than null, unlike the two arrays above.
		this.resource = new SSvResourceInfo();

this.__type = "InventoryPresentBoxAccountReceive";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryPresentBoxAccountReceiveResponse(dictionary, this);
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
