/*
 * Holds the SeasonResultView reply. war_record_list stays null until the helper's parser assigns
 * it, so readers must allow for null. ParseResponse yields once per parser step and routes any
 * exception to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonSeasonResultViewResponse : ServerWebResponse
{
	public SSvWarRecord[] war_record_list;

	public CommonSeasonResultViewResponse()
	{
		war_record_list = null;
		__type = "CommonSeasonResultView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_CommonSeasonResultViewResponse(dictionary, this);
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
