/*
 * Holds the Tutorial2UnitListView reply: three capacity counts; lists of monsters, pilots,
 * supporters, units, unit fields and commanders; and a resource block. The counts start at 0 and
 * the six arrays at null, while resource is built as an empty SSvResourceInfo, so resource is the
 * only reference field that is non-null before parsing. ParseResponse yields after each step of
 * the helper's parser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial2UnitListViewResponse : ServerWebResponse
{
	public int monster_max;

	public int supporter_max;

	public int pilot_max;

	public SSvMobileSuit[] monster_list;

	public SSvPilot[] pilot_list;

	public SSvSupporter[] supporter_list;

	public SSvUnit[] unit_list;

	public SSvUnitField[] unit_field;

	public SSvUnitCommander[] commander_list;

	public SSvResourceInfo resource;

	public Tutorial2UnitListViewResponse()
	{
		monster_max = 0;
		supporter_max = 0;
		pilot_max = 0;
		monster_list = null;
		pilot_list = null;
		supporter_list = null;
		unit_list = null;
		unit_field = null;
		commander_list = null;
		resource = new SSvResourceInfo();
		__type = "Tutorial2UnitListView";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_Tutorial2UnitListViewResponse(dictionary, this);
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
