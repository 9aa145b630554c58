/*
 * Holds the MonsterLock reply, with uniq_id, lock_flag and view_state all 0 until the parse helper
 * sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterLockResponse : ServerWebResponse
{
	// long
	public long uniq_id;

	// int
	public int lock_flag;

	// int
	public int view_state;

	public MonsterLockResponse() 
	{
		uniq_id = 0;
		lock_flag = 0;
		view_state = 0;
		__type = "MonsterLock";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_MonsterLockResponse(dictionary,this);
		
		// Each step yields the helper's enumerator. A throw from MoveNext goes to SetException and
		// stops the loop instead of escaping.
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
