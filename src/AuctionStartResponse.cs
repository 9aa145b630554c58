/*
 * Reply to the auction start call, carrying a dp value, two arrays of long values, and the limits
 * sell_max and bid_max.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AuctionStartResponse : ServerWebResponse
{
	public int dp;

	public long[] bid_list;

	public long[] auction_list;

	public int sell_max;

	public int bid_max;

	public AuctionStartResponse()
	{
		// Numbers default to 0 and arrays to null until the parse helper sets them.
		this.dp = 0;
		this.bid_list = null;
		this.auction_list = null;
		this.sell_max = 0;
		this.bid_max = 0;
		this.__type = "AuctionStart";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_AuctionStartResponse(dictionary, this);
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
