/*
 * Holds the MonsterUnitActiveSet reply: monster, pilot, unit and supporter arrays. All four are
 * null until ServerResponseParseHelper fills them through the stepped coroutine in ParseResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterUnitActiveSetResponse : ServerWebResponse
{
	// SSvMobileSuit[]
	public SSvMobileSuit[] monster_list;

	// SSvPilot[]
	public SSvPilot[] pilot_list;

	// SSvUnit[]
	public SSvUnit[] unit_list;

	// SSvSupporter[]
	public SSvSupporter[] supporter_list;

	public MonsterUnitActiveSetResponse() 
	{
		monster_list = null;
		pilot_list = null;
		unit_list = null;
		supporter_list = null;
		__type = "MonsterUnitActiveSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterUnitActiveSetResponse(dictionary,this);
		
		// A throw from MoveNext is captured with SetException and ends the loop.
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
