/*
 * Holds the market listing: card and other item lists, current and maximum counts for monsters,
 * pilots and supporters, and normal and rare coin totals. It is filled through
 * ServerResponseParseHelper, with parse exceptions caught and stored by SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MarketListViewResponse : ServerWebResponse
{
    public SSvExchangeCardItem[]	market_card;
    public SSvExchangeOtherItem[]	market_other;
    public int						monster_now;
    public int						monster_max;
    public int						pilot_now;
    public int						pilot_max;
    public int						supporter_now;
    public int						supporter_max;
    public int						normal_coin;
    public int						rare_coin;

	public MarketListViewResponse()
	{
		// The two lists start null and every count and coin total starts at 0, so an unparsed
		// field is indistinguishable from a zero.
		market_card			= null;
		market_other		= null;
		monster_now			= 0;
		monster_max			= 0;
		pilot_now			= 0;
		pilot_max			= 0;
		supporter_now		= 0;
		supporter_max		= 0;
		normal_coin			= 0;
		rare_coin			= 0;
		__type				= "MarketListView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_MarketListViewResponse(dictionary, this);
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			// The helper's enumerator itself is yielded each step, not its Current value.
			yield return e;
		}
	}
};
