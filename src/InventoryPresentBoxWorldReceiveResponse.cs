/*
 * Holds the InventoryPresentBoxWorldReceive result: page and tab data, the presents with their
 * monster, pilot and supporter details and the now and max counts for those three kinds, the
 * fields flag_fail and fail_msg, and resource. The constructor gives zeros, null arrays, an empty
 * fail_msg and a new resource, and ParseResponse then fills them through
 * ServerResponseParseHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryPresentBoxWorldReceiveResponse : ServerWebResponse {

	public Int32 filter_world;
	public Int32 page;
	public Int32 page_max;
	public Int32 acount_total_num;
	public SSvInventoryPresentboxItemNaviInfo[] navi_info;
	public SSvInventoryPresentboxTabInfo[] world_total;
	public SSvInventoryPresentboxItem[] presents;
	public SSvInventoryPresentboxMsInfo[] monster_info;
	public SSvInventoryPresentboxPilotInfo[] pilot_info;
	public SSvInventoryPresentboxSupporterInfo[] supporter_info;
	public Int32 flag_fail;
	public string fail_msg;
	public Int32 monster_now;
	public Int32 monster_max;
	public Int32 pilot_now;
	public Int32 pilot_max;
	public Int32 supporter_now;
	public Int32 supporter_max;
	public Int32 viewtype_world;
	public SSvResourceInfo resource;


	public InventoryPresentBoxWorldReceiveResponse() : base() {

		this.filter_world = 0;
		this.page = 0;
		this.page_max = 0;
		this.acount_total_num = 0;
		this.navi_info = null;
		this.world_total = null;
		this.presents = null;
		this.monster_info = null;
		this.pilot_info = null;
		this.supporter_info = null;
		this.flag_fail = 0;
		// fail_msg starts as an empty string rather than null, so it can be read before parsing
		// sets it.
		this.fail_msg = string.Empty;
		this.monster_now = 0;
		this.monster_max = 0;
		this.pilot_now = 0;
		this.pilot_max = 0;
		this.supporter_now = 0;
		this.supporter_max = 0;
		this.viewtype_world = 0;
		this.resource = new SSvResourceInfo();

this.__type = "InventoryPresentBoxWorldReceive";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary) {

		IEnumerator _en = ServerResponseParseHelper.ParseClass_InventoryPresentBoxWorldReceiveResponse(dictionary, this);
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
			// The yield sits outside the try because C# forbids yield return inside a try that has
			// a catch clause; each step hands back the helper's enumerator itself.
			yield return _en;
		}
	}
}
