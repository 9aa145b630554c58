/*
 * Holds the MonsterStore reply, a single store_uniq_id that is 0 until ServerResponseParseHelper
 * fills it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterStoreResponse : ServerWebResponse
{
	// long
	public long store_uniq_id;

	public MonsterStoreResponse() 
	{
		store_uniq_id = 0;
		__type = "MonsterStore";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterStoreResponse(dictionary,this);
		
		// Parse errors become a SetException call and end the loop.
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
