using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One page of the world present box, with the totals per tab and the now/max counts of each card kind.
/// </summary>
public class InventoryPresentBoxWorldViewResponse : ServerWebResponse
{
	public Int32 total_num;
	public Int32 filter_world;
	public Int32 page;
	public Int32 page_max;
	public Int32 acount_total_num;
	public SSvInventoryPresentboxTabInfo[] world_total;
	public SSvInventoryPresentboxItem[] presents;
	public SSvInventoryPresentboxMsInfo[] monster_info;
	public SSvInventoryPresentboxPilotInfo[] pilot_info;
	public SSvInventoryPresentboxSupporterInfo[] supporter_info;
	public Int32 monster_now;
	public Int32 monster_max;
	public Int32 pilot_now;
	public Int32 pilot_max;
	public Int32 supporter_now;
	public Int32 supporter_max;
	public Int32 viewtype_world;

	public InventoryPresentBoxWorldViewResponse()
	{
		total_num = 0;
		filter_world = 0;
		page = 0;
		page_max = 0;
		acount_total_num = 0;
		world_total = null;
		presents = null;
		monster_info = null;
		pilot_info = null;
		supporter_info = null;
		monster_now = 0;
		monster_max = 0;
		pilot_now = 0;
		pilot_max = 0;
		supporter_now = 0;
		supporter_max = 0;
		viewtype_world = 0;
		__type = "InventoryPresentBoxWorldView";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_InventoryPresentBoxWorldViewResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!e.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
}
