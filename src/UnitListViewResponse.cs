/*
 * Holds the UnitListView reply: ground_type, three capacity counts, six lists and bonus_race.
 * Every field starts at 0 or null, and there is no resource block as the tutorial variant has, so
 * code that reads this before or without a full parse must check each array for null.
 * ParseResponse forwards each step of the helper's parser and hands any exception to SetException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitListViewResponse : ServerWebResponse
{
	public int ground_type;

	public int monster_max;

	public int supporter_max;

	public int pilot_max;

	public SSvMobileSuit[] monster_list;

	public SSvPilot[] pilot_list;

	public SSvSupporter[] supporter_list;

	public SSvUnit[] unit_list;

	public SSvUnitField[] unit_field;

	public SSvUnitCommander[] commander_list;

	public int[] bonus_race;

	public UnitListViewResponse()
	{
		ground_type = 0;
		monster_max = 0;
		supporter_max = 0;
		pilot_max = 0;
		monster_list = null;
		pilot_list = null;
		supporter_list = null;
		unit_list = null;
		unit_field = null;
		commander_list = null;
		bonus_race = null;
		__type = "UnitListView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_UnitListViewResponse(dictionary, this);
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
