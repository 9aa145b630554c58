using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The account id found for a closed-beta account check.
/// </summary>
public class CommonCbtAccountCheckResponse : ServerWebResponse
{
	public string account_id;

	public CommonCbtAccountCheckResponse()
	{
		account_id = string.Empty;
		__type = "CommonCbtAccountCheck";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonCbtAccountCheckResponse(dictionary, this);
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
