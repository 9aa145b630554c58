/*
 * Receives the result of cancelling a commander move: own and team task lists plus a news icon,
 * parsed through ServerResponseParseHelper. Any exception raised while parsing ends the
 * enumeration and is stored with SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCommanderMoveCancelResponse : ServerWebResponse
{
    public SSvFieldCommanderTaskInfo[]	own_commander_task_list;
    public SSvFieldCommanderTaskInfo[]	team_commander_task;
    public SSvNewsIcon					news;

	public BattleCommanderMoveCancelResponse()
	{
		// Both task lists start null and only news is pre-built, so a list the parser never sets
		// remains null.
		own_commander_task_list		= null;
		team_commander_task			= null;
		news						= new SSvNewsIcon();
		__type						= "BattleCommanderMoveCancel";
	}

	/// <summary>
	/// Parsing ends either when the helper is exhausted or at its first exception.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleCommanderMoveCancelResponse(dictionary, this);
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
