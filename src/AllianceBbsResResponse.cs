/*
 * Holds the reply to a thread post. ParseResponse advances the shared helper until it finishes or
 * throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsResResponse : ServerWebResponse
{
	public AllianceBbsResResponse()
	{
		this.__type = "AllianceBbsRes";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceBbsResResponse(dictionary, this);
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
			// A yield return cannot sit inside a try block that has a catch clause, so the guarded
			// MoveNext runs first and the yield happens here, outside the try.
			yield return en;
		}
		yield break;
	}
}
