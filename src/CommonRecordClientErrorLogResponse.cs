/*
 * Holds the server's reply to a client error log and declares no data fields of its own.
 * ParseResponse only drives the generated parse helper and passes any exception it throws to
 * SetException.
 */
using System.Collections;
using System.Collections.Generic;


public class CommonRecordClientErrorLogResponse : ServerWebResponse
{
	public CommonRecordClientErrorLogResponse()
	{
		__type = "CommonRecordClientErrorLog";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_CommonRecordClientErrorLogResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enumerator;
		}
	}
}
