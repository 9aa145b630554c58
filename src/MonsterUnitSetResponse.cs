/*
 * Holds the MonsterUnitSet reply in four arrays, each null until ServerResponseParseHelper assigns
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterUnitSetResponse : ServerWebResponse
{
	// SSvMobileSuit[]
	public SSvMobileSuit[] monster_list;

	// SSvPilot[]
	public SSvPilot[] pilot_list;

	// SSvUnit[]
	public SSvUnit[] unit_list;

	// SSvSupporter[]
	public SSvSupporter[] supporter_list;

	public MonsterUnitSetResponse() 
	{
		monster_list = null;
		pilot_list = null;
		unit_list = null;
		supporter_list = null;
		__type = "MonsterUnitSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterUnitSetResponse(dictionary,this);
		
		// MoveNext runs in the try because C# allows no yield return inside a try with a catch.
		// Failures go to SetException.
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
