/*
 * Holds the Tutorial2MonsterUnitActiveSelect reply: own units, monsters, pilots, supporters, unit
 * fields and unit_active_max. The five arrays start null and unit_active_max starts at 0, so any
 * field the parser leaves unset keeps those values. ParseResponse advances the helper's parser and
 * yields it after each step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2MonsterUnitActiveSelectResponse : ServerWebResponse
{
	public SSvFieldMapOwnUnitInfo[] own_unit_list;

	public SSvMobileSuit[] unit_monster_list;

	public SSvPilot[] unit_pilot_list;

	public SSvSupporter[] unit_supporter_list;

	public SSvUnitField[] unit_field;

	public int unit_active_max;

	public Tutorial2MonsterUnitActiveSelectResponse()
	{
		own_unit_list = null;
		unit_monster_list = null;
		unit_pilot_list = null;
		unit_supporter_list = null;
		unit_field = null;
		unit_active_max = 0;
		__type = "Tutorial2MonsterUnitActiveSelect";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_Tutorial2MonsterUnitActiveSelectResponse(dictionary, this);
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
