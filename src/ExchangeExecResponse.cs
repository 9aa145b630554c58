/*
 * Carries the result of an exchange: name, type, use, card and other item lists, current and
 * maximum counts for monsters, pilots and supporters, and resources. ParseResponse fills it
 * through ServerResponseParseHelper and turns parse exceptions into SetException calls.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ExchangeExecResponse : ServerWebResponse
{
	public string					name;
	public int						type;
	public int						use;
	public SSvExchangeCardItem[]	exchange_card_list;
	public SSvExchangeOtherItem[]	exchange_other_list;
	public int						monster_now;
	public int						monster_max;
	public int						pilot_now;
	public int						pilot_max;
	public int						supporter_now;
	public int						supporter_max;
	public SSvResourceInfo			resource;

	public ExchangeExecResponse()
	{
		// name defaults to string.Empty rather than null, the counts to 0, the two lists to null
		// and resource to a new object.
		name				= string.Empty;
		type				= 0;
		use					= 0;
		exchange_card_list	= null;
		exchange_other_list	= null;
		monster_now			= 0;
		monster_max			= 0;
		pilot_now			= 0;
		pilot_max			= 0;
		supporter_now		= 0;
		supporter_max		= 0;
		resource			= new SSvResourceInfo();
		__type				= "ExchangeExec";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		// The helper writes directly into this instance, so fields set before a failure keep their
		// parsed values.
		IEnumerator e = ServerResponseParseHelper.ParseClass_ExchangeExecResponse(dictionary, this);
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
