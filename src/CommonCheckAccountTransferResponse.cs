using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Whether the account to take over was made on another platform, and whether cross-platform takeover is off.
/// </summary>
public class CommonCheckAccountTransferResponse : ServerWebResponse
{
	public sbyte flag_other_platform;
	public sbyte flag_cross_platform_disabled;

	public CommonCheckAccountTransferResponse()
	{
		flag_other_platform = 0;
		flag_cross_platform_disabled = 0;
		__type = "CommonCheckAccountTransfer";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonCheckAccountTransferResponse(dictionary, this);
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
