/*
 * Holds the UserProfileSeasonResult reply in war_record_list, which is null until the helper's
 * parser sets it. ParseResponse yields the parser itself after each successful MoveNext, and on an
 * exception it stores the exception with SetException and then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class UserProfileSeasonResultResponse : ServerWebResponse
{
	public SSvWarRecord[] war_record_list;

	public UserProfileSeasonResultResponse()
	{
		war_record_list = null;
		__type = "UserProfileSeasonResult";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_UserProfileSeasonResultResponse(dictionary, this);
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
