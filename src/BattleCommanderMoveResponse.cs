/*
 * Holds the reply to a commander move: own tasks, team tasks, held commanders and a news icon. It
 * parses through ServerResponseParseHelper, with parse failures caught and passed to SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCommanderMoveResponse : ServerWebResponse
{
    public SSvFieldCommanderTaskInfo[]	own_commander_task_list;
    public SSvFieldCommanderTaskInfo[]	team_commander_task;
    public SSvHoldCommanderInfo[]		hold_commander_list;
    public SSvNewsIcon					news;

	public BattleCommanderMoveResponse()
	{
		// The three arrays start null and news starts as a new object, so consumers must
		// null-check the arrays.
		own_commander_task_list		= null;
		team_commander_task			= null;
		hold_commander_list			= null;
		news						= new SSvNewsIcon();
		__type						= "BattleCommanderMove";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleCommanderMoveResponse(dictionary, this);
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			yield return e;
		}
	}
};
