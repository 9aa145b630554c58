/*
 * Holds the BattleDailyBegin reply. battle_sche_info starts as an empty SSvWarInfo, and
 * ParseResponse advances the helper's parser one step per yield, stopping at its end or at the
 * first exception, which goes to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleDailyBeginResponse : ServerWebResponse
{
	public SSvWarInfo battle_sche_info;

	public BattleDailyBeginResponse()
	{
		battle_sche_info = new SSvWarInfo();
		__type = "BattleDailyBegin";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_BattleDailyBeginResponse(dictionary, this);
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
