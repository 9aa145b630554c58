/*
 * Holds the MonsterUnitActiveSelect reply: five arrays of unit-related records plus
 * unit_active_max. The arrays start null and the int starts at 0, so anything the parse helper
 * does not set stays that way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterUnitActiveSelectResponse : ServerWebResponse
{
	// SSvFieldMapOwnUnitInfo[]
	public SSvFieldMapOwnUnitInfo[] own_unit_list;

	// SSvMobileSuit[]
	public SSvMobileSuit[] unit_monster_list;

	// SSvPilot[]
	public SSvPilot[] unit_pilot_list;

	// SSvSupporter[]
	public SSvSupporter[] unit_supporter_list;

	// SSvUnitField[]
	public SSvUnitField[] unit_field;

	// int
	public int unit_active_max;

	public MonsterUnitActiveSelectResponse() 
	{
		own_unit_list = null;
		unit_monster_list = null;
		unit_pilot_list = null;
		unit_supporter_list = null;
		unit_field = null;
		unit_active_max = 0;
		__type = "MonsterUnitActiveSelect";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterUnitActiveSelectResponse(dictionary,this);
		
		// Exceptions from the helper are stored through SetException, and the coroutine then ends
		// early.
		while(true)
		{
			try
			{
				if(false == enumerator.MoveNext())
				{
					break;
				}
			}
			catch(Exception e)
			{
				SetException(e);
				break;
			}
			yield return enumerator;
		}
	}
}
