/*
 * Holds the alliance raid NPC menu reply: the event id, energy, NPC, point and combo details, and
 * the is_al_alone flag. The constructor creates every nested object up front and zeroes the
 * scalars, so these fields are not null before parsing. ParseResponse steps the generated helper;
 * if it throws, the exception goes to SetException and parsing stops.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventAllianceRaidNpcMenuResponse
/// </summary>
public class EventAllianceRaidNpcMenuResponse : ServerWebResponse
{
	//field
	public int event_id;
	public 	SSvEventPassiveEnergy	energy;
	public 	SSvEventPassiveRaidNpcInfo	npc;
	public 	SSvEventPassiveRaidPointInfo	point;
	public 	SSvEventPassiveRaidComboInfo	combo;
	public 	sbyte	is_al_alone;

	public EventAllianceRaidNpcMenuResponse()
	{
		event_id = (int)0;
	energy = new SSvEventPassiveEnergy();
	npc = new SSvEventPassiveRaidNpcInfo();
	point = new SSvEventPassiveRaidPointInfo();
	combo = new SSvEventPassiveRaidComboInfo();
	is_al_alone = (sbyte)0;
		__type = "EventAllianceRaidNpcMenu";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventAllianceRaidNpcMenuResponse(dictionary, this);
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
