/*
 * Fetches one page of event point data from the server, keeps the parsed response in
 * m_EventPointViewResponse and reports success to the caller's callback, with a loading indicator
 * shown while the request runs.
 */
using System;

public class EventPointConnector : ConnectBase
{
	public EventPointViewResponse m_EventPointViewResponse;

	private Action<bool> m_Delegate;

	public bool RequestEventPoint(int event_id, int page, Action<bool> dlgt)
	{
		bool num = Request(EventPointViewRequest.Create(event_id, page), delegate(bool success, ServerWebResponse response)
		{
			SystemFunction.ShowIndicator(false);
			if (success)
			{
				EventPointViewResponse eventPointViewResponse = response as EventPointViewResponse;
				if (eventPointViewResponse != null)
				{
					m_EventPointViewResponse = eventPointViewResponse;
				}
			}
			if (m_Delegate != null)
			{
				m_Delegate(success);
				m_Delegate = null;
			}
		});
		// The caller's callback is stored only when Request accepts the request; on completion it
		// is called once and then cleared.
		if (num)
		{
			SystemFunction.ShowIndicator(true);
			m_Delegate = dlgt;
		}
		return num;
	}
}
