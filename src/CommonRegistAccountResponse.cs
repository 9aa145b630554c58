using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The account id the server made for a new device.
/// </summary>
public class CommonRegistAccountResponse : ServerWebResponse
{
	public string account_id;

	public CommonRegistAccountResponse()
	{
		account_id = string.Empty;
		__type = "CommonRegistAccount";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonRegistAccountResponse(dictionary, this);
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
