/*
 * Reply listing auction entries alongside monster and pilot arrays, all filled into these public
 * fields by the parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionSellListResponse : ServerWebResponse
{
	public SSvAuctionItem[] auction_list;

	public SSvMobileSuit[] monster_list;

	public SSvPilot[] pilot_list;

	public AuctionSellListResponse()
	{
		// All three arrays start null; if the parse does not set one, it stays null rather than
		// empty.
		this.auction_list = null;
		this.monster_list = null;
		this.pilot_list = null;
		this.__type = "AuctionSellList";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_AuctionSellListResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
