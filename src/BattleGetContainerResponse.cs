/*
 * Stores the outcome of taking a container: the prize type, id and count, resources, ruin and
 * container lists, quests, skit, client actions and news. It is filled by
 * ServerResponseParseHelper inside ParseResponse, which records any parse exception via
 * SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleGetContainerResponse : ServerWebResponse
{
    public int							prize_type;
    public int							prize_id;
    public int							prize_num;
    public SSvResourceInfo				resource;
    public SSvFieldMapRuinInfo[]		ruin;
    public SSvFieldMapContainerInfo[]	container;
    public SSvQuest[]					quest;
    public SSvSkit						skit;
    public int[]						quest_client_action;
    public SSvNewsIcon					news;

	public BattleGetContainerResponse()
	{
		// The prize values default to 0, and resource, skit and news default to new objects, while
		// the four arrays default to null until the parser assigns them.
		prize_type				= 0;
		prize_id				= 0;
		prize_num				= 0;
		resource				= new SSvResourceInfo();
		ruin					= null;
		container				= null;
		quest					= null;
		skit					= new SSvSkit();
		quest_client_action		= null;
		news					= new SSvNewsIcon();
		__type					= "BattleGetContainer";
	}

	/// <summary>
	/// The yielded value is the helper's enumerator, not its Current.
	/// </summary>
	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleGetContainerResponse(dictionary, this);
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
