/*
 * Holds the MonsterUnitFieldChange reply, a unit_list that is null until ServerResponseParseHelper
 * sets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterUnitFieldChangeResponse : ServerWebResponse
{
	// SSvUnit[]
	public SSvUnit[] unit_list;

	public MonsterUnitFieldChangeResponse() 
	{
		unit_list = null;
		__type = "MonsterUnitFieldChange";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterUnitFieldChangeResponse(dictionary,this);
		
		// Errors stop the loop after being passed to SetException.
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
