/*
 * Holds an event's point view: its name, the tab list and a banner. The banner is created up
 * front, but tab_info starts null, so readers must handle a missing list. The generated parse
 * helper is stepped, and any exception it throws is recorded through SetException.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// EventPointViewResponse
/// </summary>
public class EventPointViewResponse : ServerWebResponse
{
	//field
	public string	event_name;
	public 	SSvEventPointTabInfo	[] tab_info;
	public 	SSvCommonBanner	banner;

	public EventPointViewResponse()
	{
		event_name = string.Empty;
		tab_info = null;
		banner = new SSvCommonBanner();
		__type = "EventPointView";
	}

	public override IEnumerator ParseResponse(Dictionary<string,object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_EventPointViewResponse(dictionary, this);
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
