using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Takeover password set: only the common fields.
/// </summary>
public class CommonAccountTransferPasswordRegistResponse : ServerWebResponse
{
	public CommonAccountTransferPasswordRegistResponse()
	{
		__type = "CommonAccountTransferPasswordRegist";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonAccountTransferPasswordRegistResponse(dictionary, this);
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
