/*
 * Receives the Tutorial2BattleRuinDetail reply as an array of ruin details, filled by
 * ServerResponseParseHelper through ParseResponse, which stops at the first exception and records
 * it with SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class Tutorial2BattleRuinDetailResponse : ServerWebResponse
{
	public SSvNPCDetail[]    ruin_list;    // SSvNPCDetail : 遺跡

	public Tutorial2BattleRuinDetailResponse()
	{
		// Null before parsing; __type below equals the request's tag.
		ruin_list = null;

		__type = "Tutorial2BattleRuinDetail";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_Tutorial2BattleRuinDetailResponse(dictionary, this);

		while (true)
		{
			try
			{
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
				}
			}
			catch (Exception e)
			{
				SetException(e);
				break;
			}
			yield return enumerator;
		}
	}
}
