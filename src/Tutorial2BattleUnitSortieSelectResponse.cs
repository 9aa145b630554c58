/*
 * Receives the Tutorial2BattleUnitSortieSelect reply: the user's unit list plus separate arrays of
 * mobile suits, pilots and supporters. All four arrays start null, and ParseResponse fills them
 * through ServerResponseParseHelper, ending at the first exception, which goes to SetException.
 */
using System.Collections; 
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class Tutorial2BattleUnitSortieSelectResponse : ServerWebResponse
{
	public SSvFieldMapOwnUnitInfo[]    own_unit_list;    // SSvFieldMapOwnUnitInfo : ユーザー保有ユニット情報
	public SSvMobileSuit[]    unit_monster_list;    // SSvMobileSuit : 機体情報
	public SSvPilot[]    unit_pilot_list;    // SSvPilot : パイロット情報
	public SSvSupporter[]    unit_supporter_list;    // SSvSupporter : サポーター情報
	public Tutorial2BattleUnitSortieSelectResponse()
	{
		own_unit_list = null;

		unit_monster_list = null;

		unit_pilot_list = null;

		unit_supporter_list = null;

		// Equals the "Tutorial2BattleUnitSortieSelect" tag set in the matching request class.
		__type = "Tutorial2BattleUnitSortieSelect";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		var enumerator = ServerResponseParseHelper.ParseClass_Tutorial2BattleUnitSortieSelectResponse(dictionary, this);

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
