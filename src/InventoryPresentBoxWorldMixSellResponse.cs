/*
 * Receives the result of a mix-sell: updated resources, unit lists and the id of the deleted
 * present. The lists stay null and delete_present_id stays 0 until the parse helper sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class InventoryPresentBoxWorldMixSellResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	public SSvMobileSuit[] monster_list;
	public SSvPilot[] pilot_list;
	public SSvSupporter[] supporter_list;
	/// <summary>
	/// The value 0 here is only the constructor default, set before any parse.
	/// </summary>
	public long delete_present_id;
	
	public InventoryPresentBoxWorldMixSellResponse()
	{
		resource = new SSvResourceInfo();
		monster_list = null;
		pilot_list = null;
		supporter_list = null;
		delete_present_id = 0;
		__type = "InventoryPresentBoxWorldMixSell";
	}
	
	/// <summary>
	/// Steps the helper, stores the first error with SetException and stops there.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_InventoryPresentBoxWorldMixSellResponse(dictionary, this);
		for (;;) {
			try {
				if (!e.MoveNext ()) {
					break;
				}
			} catch (Exception ex) {
				SetException (ex);
				break;
			}
			yield return e;
		}
	}
}
