using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The account id made by the debug account registration.
/// </summary>
public class DbgDbgRegistAccountResponse : ServerWebResponse
{
	public string account_id;

	public DbgDbgRegistAccountResponse()
	{
		account_id = string.Empty;
		__type = "DbgDbgRegistAccount";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_DbgDbgRegistAccountResponse(dictionary, this);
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
