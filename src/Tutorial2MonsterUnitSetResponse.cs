/*
 * Holds the Tutorial2MonsterUnitSet reply in monster_list and unit_list, both null until parsed.
 * ParseResponse keeps MoveNext inside try and the yield outside it, because C# forbids yield
 * return inside a try block that has a catch.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class Tutorial2MonsterUnitSetResponse : ServerWebResponse
{
	public SSvMobileSuit[] monster_list;

	public SSvUnit[] unit_list;

	public Tutorial2MonsterUnitSetResponse()
	{
		monster_list = null;
		unit_list = null;
		__type = "Tutorial2MonsterUnitSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_Tutorial2MonsterUnitSetResponse(dictionary, this);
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
