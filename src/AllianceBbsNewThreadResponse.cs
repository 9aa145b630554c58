/*
 * Receives the reply to a new-thread post and has no fields of its own. ParseResponse steps the
 * shared parse helper and records any exception through SetException instead of letting it escape
 * to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsNewThreadResponse : ServerWebResponse
{
	public AllianceBbsNewThreadResponse()
	{
		this.__type = "AllianceBbsNewThread";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceBbsNewThreadResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				this.SetException(ex);
				break;
			}
			yield return en;
		}
		yield break;
	}
}
