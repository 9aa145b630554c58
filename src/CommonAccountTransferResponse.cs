using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Account takeover: only the common fields.
/// </summary>
public class CommonAccountTransferResponse : ServerWebResponse
{
	public CommonAccountTransferResponse()
	{
		__type = "CommonAccountTransfer";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonAccountTransferResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!e.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
}
