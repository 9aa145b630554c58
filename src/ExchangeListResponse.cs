/*
 * Holds the exchange list reply: card and other item lists, current and maximum counts for
 * monsters, pilots and supporters, and resources. It is filled by ServerResponseParseHelper, with
 * any parse exception recorded via SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ExchangeListResponse : ServerWebResponse
{
	public SSvExchangeCardItem[]	exchange_card_list;
	public SSvExchangeOtherItem[]	exchange_other_list;
	public int						monster_now;
	public int						monster_max;
	public int						pilot_now;
	public int						pilot_max;
	public int						supporter_now;
	public int						supporter_max;
	public SSvResourceInfo			resource;

	public ExchangeListResponse()
	{
		// Lists default to null and counts to 0, and resource is pre-built, so only the lists need
		// null checks.
		exchange_card_list	= null;
		exchange_other_list	= null;
		monster_now			= 0;
		monster_max			= 0;
		pilot_now			= 0;
		pilot_max			= 0;
		supporter_now		= 0;
		supporter_max		= 0;
		resource			= new SSvResourceInfo();
		__type				= "ExchangeList";
	}

	/// <summary>
	/// Stops at the first exception, leaving whatever the helper already wrote.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_ExchangeListResponse(dictionary, this);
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
