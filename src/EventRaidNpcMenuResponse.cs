/*
 * Holds the raid NPC menu reply: event id, energy, NPC, banner, point and next alliance raid
 * details, plus two sbyte flags. Every nested object is created in the constructor and the flags
 * start at 0. This means reading before parsing gives defaults rather than null. ParseResponse
 * drives the generated helper and stops after passing any thrown exception to SetException.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventRaidNpcMenuResponse
/// </summary>
public class EventRaidNpcMenuResponse : ServerWebResponse
{
	//field
	public int event_id;
	public 	SSvEventPassiveEnergy	energy;
	public 	SSvEventPassiveNpcInfo	npc;
	public 	SSvEventPassiveBanner	banner;
	public 	SSvEventPassivePointInfo	point;
	public 	SSvEventPassiveNextRaidInfo	next_al_raid;
	public 	sbyte	event_al_raid_active;
	public 	sbyte	is_al_alone;

	public EventRaidNpcMenuResponse()
	{
		event_id = (int)0;
	energy = new SSvEventPassiveEnergy();
	npc = new SSvEventPassiveNpcInfo();
	banner = new SSvEventPassiveBanner();
	point = new SSvEventPassivePointInfo();
	next_al_raid = new SSvEventPassiveNextRaidInfo();
	event_al_raid_active = (sbyte)0;
	is_al_alone = (sbyte)0;
		__type = "EventRaidNpcMenu";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventRaidNpcMenuResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (System.Exception ex)
			{
				SetException(ex);
				break;
			}
			yield return enumerator;
		}
	}
}
