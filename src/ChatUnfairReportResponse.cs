/*
 * Receives the reply to a chat report. It has no fields of its own, so ParseResponse matters
 * mainly for passing any parse exception to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ChatUnfairReportResponse : ServerWebResponse
{
	public ChatUnfairReportResponse()
	{
		this.__type = "ChatUnfairReport";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_ChatUnfairReportResponse(dictionary, this);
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
			// The yield stays outside the try, because C# forbids yield return inside a try block
			// that has a catch clause.
			yield return en;
		}
		yield break;
	}
}
