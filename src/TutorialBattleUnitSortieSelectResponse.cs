/*
 * Receives the TutorialBattleUnitSortieSelect reply, only the user's unit list, filled through
 * ParseResponse by ServerResponseParseHelper; an exception stops parsing and is kept with
 * SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class TutorialBattleUnitSortieSelectResponse : ServerWebResponse
{
	public SSvFieldMapOwnUnitInfo[]    own_unit_list;    // SSvFieldMapOwnUnitInfo : ユーザー保有ユニット情報
	public TutorialBattleUnitSortieSelectResponse()
	{
		// Null before parsing.
		own_unit_list = null;

		__type = "TutorialBattleUnitSortieSelect";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_TutorialBattleUnitSortieSelectResponse(dictionary, this);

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
