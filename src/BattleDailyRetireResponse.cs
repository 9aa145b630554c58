/*
 * Holds the BattleDailyRetire reply in battle_sche_info, which starts as an empty SSvWarInfo
 * rather than null. ParseResponse drives the helper's parser step by step and turns a thrown
 * exception into a SetException call and an early end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleDailyRetireResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public BattleDailyRetireResponse()
	{
		battle_sche_info = new SSvWarInfo();
		__type = "BattleDailyRetire";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_BattleDailyRetireResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return en;
		}
	}
}
