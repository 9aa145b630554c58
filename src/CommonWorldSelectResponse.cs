using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The worlds of the account (world_list) and its account flags, sent before login.
/// </summary>
public class CommonWorldSelectResponse : ServerWebResponse
{
	public SSvWorldInfo[] world_list;
	public sbyte flag_fail;
	public sbyte flag_pass;
	public sbyte flag_other_platform;

	public CommonWorldSelectResponse()
	{
		world_list = null;
		flag_fail = 0;
		flag_pass = 0;
		flag_other_platform = 0;
		__type = "CommonWorldSelect";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonWorldSelectResponse(dictionary, this);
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
