/*
 * Holds the Tutorial2MonsterUnitActiveSet reply, which declares no data fields of its own.
 * ParseResponse still runs the helper's parser to completion and records any exception through
 * SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class Tutorial2MonsterUnitActiveSetResponse : ServerWebResponse
{
	public Tutorial2MonsterUnitActiveSetResponse()
	{
		__type = "Tutorial2MonsterUnitActiveSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_Tutorial2MonsterUnitActiveSetResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return en;
		}
	}
}
