using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The skit shown when the controlling nation changed with the season.
/// </summary>
public class CommonSeasonChangeResponse : ServerWebResponse
{
	public SSvSkit skit;

	public CommonSeasonChangeResponse()
	{
		skit = null;
		__type = "CommonSeasonChange";
	}

	/// <summary>
	/// A parse exception is recorded through SetException and ends the parse.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_CommonSeasonChangeResponse(dictionary, this);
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
