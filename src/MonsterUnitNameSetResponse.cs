/*
 * Holds the MonsterUnitNameSet reply, a unit_list that is null until parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterUnitNameSetResponse : ServerWebResponse
{
	// SSvUnit[]
	public SSvUnit[] unit_list;

	public MonsterUnitNameSetResponse() 
	{
		unit_list = null;
		__type = "MonsterUnitNameSet";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterUnitNameSetResponse(dictionary,this);
		
		// SetException records any parse failure, which also ends the loop.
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
