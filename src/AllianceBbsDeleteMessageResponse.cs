/*
 * Reply to a delete-message call, filled by stepping the parse helper; an exception the helper
 * throws goes to SetException and ends parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsDeleteMessageResponse : ServerWebResponse
{
	public AllianceBbsDeleteMessageResponse()
	{
		this.__type = "AllianceBbsDeleteMessage";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_AllianceBbsDeleteMessageResponse(dictionary, this);
		for (;;)
		{
			try
			{
				// C# forbids yield return inside a try that has a catch, so only MoveNext is
				// guarded.
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
