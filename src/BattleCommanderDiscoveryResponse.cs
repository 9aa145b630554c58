/*
 * Carries the BattleCommanderDiscovery reply. ParseResponse steps ServerResponseParseHelper's
 * enumerator one move at a time and stops on the first exception, which it keeps via SetException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCommanderDiscoveryResponse : ServerWebResponse
{
    public SSvFieldMapRuinInfo[]		ruin;
    public SSvFieldMapContainerInfo[]	container;
    public SSvFieldMapNPCPilotInfo[]	find_ace_pilot_list;
    public SSvNewsIcon					news;
    public SSvQuest[]					quest;
    public SSvSkit						skit;
    public int[]						quest_client_action;

	public BattleCommanderDiscoveryResponse()
	{
		// The five array fields begin as null while news and skit begin as empty objects, so any
		// array the parse does not assign stays null and readers must check it.
		ruin						= null;
		container					= null;
		find_ace_pilot_list			= null;
		news						= new SSvNewsIcon();
		quest						= null;
		skit						= new SSvSkit();
		quest_client_action			= null;
		__type						= "BattleCommanderDiscovery";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleCommanderDiscoveryResponse(dictionary, this);
		while (true) {
			try {
				if (!e.MoveNext())
					break;
			}
			catch (System.Exception ex) {
				SetException(ex);
				break;
			}
			// The yield hands back the inner enumerator itself rather than its Current value, so
			// the caller sees e on every step.
			yield return e;
		}
	}
};
