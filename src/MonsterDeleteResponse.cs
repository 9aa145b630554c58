/*
 * Holds the MonsterDelete reply: the deleted id plus resource and pilot objects that start empty
 * rather than null. ParseResponse fills it by stepping ServerResponseParseHelper's coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterDeleteResponse : ServerWebResponse
{
	// long
	public long delete_uniq_id;

	// SSvResourceInfo
	public SSvResourceInfo resource;

	// SSvPilot
	public SSvPilot update_pilot;

	public MonsterDeleteResponse() 
	{
		delete_uniq_id = 0;
		resource = new SSvResourceInfo();
		update_pilot = new SSvPilot();
		__type = "MonsterDelete";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterDeleteResponse(dictionary,this);
		
		// MoveNext sits in the try because C# allows no yield return inside a try that has a
		// catch. A throw is stored with SetException and ends parsing.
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
