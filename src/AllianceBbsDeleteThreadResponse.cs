/*
 * Reply to a delete-thread call; it carries no data fields, only the type name, and ParseResponse
 * drives the parse helper step by step.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsDeleteThreadResponse : ServerWebResponse
{
	public AllianceBbsDeleteThreadResponse()
	{
		this.__type = "AllianceBbsDeleteThread";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_AllianceBbsDeleteThreadResponse(dictionary, this);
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
				// Records the failure and stops; the exception is not rethrown, so the caller sees
				// a normal end of enumeration.
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
