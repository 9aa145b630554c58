/*
 * Holds the MarketExec reply: card and other item lists, current and maximum counts for monsters,
 * pilots and supporters, two coin totals and is_use_present_box. It is parsed by
 * ServerResponseParseHelper, with failures stored via SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MarketExecResponse : ServerWebResponse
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
    public int						is_use_present_box;

	public MarketExecResponse()
	{
		// Unlike the other responses here, no field starts as an object: the lists start null and
		// every int starts at 0, including is_use_present_box, which is an int rather than a bool.
		market_card				= null;
		market_other			= null;
		monster_now				= 0;
		monster_max				= 0;
		pilot_now				= 0;
		pilot_max				= 0;
		supporter_now			= 0;
		supporter_max			= 0;
		normal_coin				= 0;
		rare_coin				= 0;
		is_use_present_box		= 0;
		__type					= "MarketExec";
	}

	/// <summary>
	/// The catch covers only MoveNext, so an exception ends parsing quietly and must be read back
	/// from the stored exception.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_MarketExecResponse(dictionary, this);
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
};
