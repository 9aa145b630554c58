/*
 * Sends the alliance board requests (list page, thread page, new thread, reply, and message or
 * thread deletion) and keeps the last successful response of each kind for the board screens to
 * read. Each Request method hands a typed request and its matching callback to the base class, and
 * only when the base accepts it shows the busy indicator and stores the caller's delegate. All
 * requests share the single m_Delegate slot, so a request stored before an earlier one answers
 * replaces the earlier delegate. The public setters let callers clear a cached response to force a
 * fresh load.
 */
using System;

public class BoardConnector : ConnectBase
{
	/// <summary>
	/// The one pending completion callback; it receives the success flag and is emptied once
	/// called.
	/// </summary>
	private Action<bool> m_Delegate;

	/// <summary>
	/// Each cached response is replaced only by a successful reply of the same type; a failed
	/// request leaves the previous value in place.
	/// </summary>
	private AllianceBbsResponse m_AllianceBbsResponse;

	private AllianceBbsThreadResponse m_AllianceBbsThreadResponse;

	private AllianceBbsDeleteMessageResponse m_AllianceBbsDeleteMessageResponse;

	private AllianceBbsDeleteThreadResponse m_AllianceBbsDeleteThreadResponse;

	private AllianceBbsNewThreadResponse m_AllianceBbsNewThreadResponse;

	private AllianceBbsResResponse m_AllianceBbsResResponse;
	
	
	public AllianceBbsResponse AllianceBbs
	{
		get { return m_AllianceBbsResponse; }
		set { m_AllianceBbsResponse = value; }
	}

	public AllianceBbsThreadResponse AllianceBbsThread
	{
		get { return m_AllianceBbsThreadResponse; }
		set { m_AllianceBbsThreadResponse = value; }
	}

	public AllianceBbsDeleteMessageResponse AllianceBbsDeleteMessage
	{
		get { return m_AllianceBbsDeleteMessageResponse; }
		set { m_AllianceBbsDeleteMessageResponse = value; }
	}

	public AllianceBbsDeleteThreadResponse AllianceBbsDeleteThread
	{
		get { return m_AllianceBbsDeleteThreadResponse; }
		set { m_AllianceBbsDeleteThreadResponse = value; }
	}

	public AllianceBbsNewThreadResponse AllianceBbsNewThread
	{
		get { return m_AllianceBbsNewThreadResponse; }
		set { m_AllianceBbsNewThreadResponse = value; }
	}

	public AllianceBbsResResponse AllianceBbsRes
	{
		get { return m_AllianceBbsResResponse; }
		set { m_AllianceBbsResResponse = value; }
	}
	
	/// <summary>
	/// Every callback follows the same order: hide the indicator, store the response only on
	/// success when its type matches, then call the pending delegate and clear the slot.
	/// </summary>
	private void CallbackAllianceBbs(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			// A successful reply of another type is not stored, yet the delegate below is still
			// told true.
			AllianceBbsResponse allianceBbsResponse = response as AllianceBbsResponse;
			if (allianceBbsResponse != null)
			{
				this.m_AllianceBbsResponse = allianceBbsResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			Action<bool> dlgt = this.m_Delegate;
			// The delegate is cleared before the call so a late or repeated response cannot invoke
			// it a second time, and a request started from the call keeps its own delegate.
			this.m_Delegate = null;
			dlgt(success);
		}
	}

	private void CallbackAllianceBbsThread(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			AllianceBbsThreadResponse allianceBbsThreadResponse = response as AllianceBbsThreadResponse;
			if (allianceBbsThreadResponse != null)
			{
				this.m_AllianceBbsThreadResponse = allianceBbsThreadResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			Action<bool> dlgt = this.m_Delegate;
			this.m_Delegate = null;
			dlgt(success);
		}
	}

	private void CallbackAllianceBbsDeleteMessage(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			AllianceBbsDeleteMessageResponse allianceBbsDeleteMessageResponse = response as AllianceBbsDeleteMessageResponse;
			if (allianceBbsDeleteMessageResponse != null)
			{
				this.m_AllianceBbsDeleteMessageResponse = allianceBbsDeleteMessageResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			// Unlike the first two callbacks, the slot is cleared after the call returns, so a
			// delegate stored by a request issued from inside that call is discarded as well.
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

	private void CallbackAllianceBbsDeleteThread(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			AllianceBbsDeleteThreadResponse allianceBbsDeleteThreadResponse = response as AllianceBbsDeleteThreadResponse;
			if (allianceBbsDeleteThreadResponse != null)
			{
				this.m_AllianceBbsDeleteThreadResponse = allianceBbsDeleteThreadResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

	private void CallbackAllianceBbsNewThread(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			AllianceBbsNewThreadResponse allianceBbsNewThreadResponse = response as AllianceBbsNewThreadResponse;
			if (allianceBbsNewThreadResponse != null)
			{
				this.m_AllianceBbsNewThreadResponse = allianceBbsNewThreadResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}

	private void CallbackAllianceBbsRes(bool success, ServerWebResponse response)
	{
		SystemFunction.ShowIndicator(false);
		if (success)
		{
			AllianceBbsResResponse allianceBbsResResponse = response as AllianceBbsResResponse;
			if (allianceBbsResResponse != null)
			{
				this.m_AllianceBbsResResponse = allianceBbsResResponse;
			}
		}
		if (this.m_Delegate != null)
		{
			this.m_Delegate(success);
			this.m_Delegate = null;
		}
	}
		
	/// <summary>
	/// Returns false when the base class refuses the request; the indicator and delegate are then
	/// left untouched and dlgt is not stored, so it will not be called.
	/// </summary>
	public bool RequestAllianceBbs(int page, Action<bool> dlgt)
	{
		bool result = base.Request(AllianceBbsRequest.Create(page), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbs));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			// The delegate is stored only after base.Request has returned, so the callback finds
			// it when the reply arrives after this method ends.
			this.m_Delegate = dlgt;
		}
		return result;
	}
	
	public bool RequestAllianceBbsThread(int thread_id, int page, Action<bool> dlgt)
	{
		bool result = base.Request(AllianceBbsThreadRequest.Create(thread_id, page), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbsThread));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			this.m_Delegate = dlgt;
		}
		return result;
	}
	
	/// <summary>
	/// Deletes a single message by its id; the outcome reaches dlgt through
	/// CallbackAllianceBbsDeleteMessage.
	/// </summary>
	public bool RequestAllianceBbsDeleteMessage(int msg_id, Action<bool> dlgt)
	{
		bool result = base.Request(AllianceBbsDeleteMessageRequest.Create(msg_id), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbsDeleteMessage));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			this.m_Delegate = dlgt;
		}
		return result;
	}
	
	public bool RequestAllianceBbsDeleteThread(int thread_id, Action<bool> dlgt)
	{
		bool result = base.Request(AllianceBbsDeleteThreadRequest.Create(thread_id), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbsDeleteThread));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			this.m_Delegate = dlgt;
		}
		return result;
	}
	
	public bool RequestAllianceBbsNewThread(string subject, string body, Action<bool> dlgt)
	{
		// Subject and body are passed as given; BoardNew trims them to 20 and 400 characters
		// before calling.
		bool result = base.Request(AllianceBbsNewThreadRequest.Create(subject, body), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbsNewThread));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			this.m_Delegate = dlgt;
		}
		return result;
	}
	
	/// <summary>
	/// Posts a reply body to an existing thread; no subject is sent.
	/// </summary>
	public bool RequestAllianceBbsRes(int thread_id, string body, Action<bool> dlgt)
	{
		bool result = base.Request(AllianceBbsResRequest.Create(thread_id, body), new Action<bool, ServerWebResponse>(this.CallbackAllianceBbsRes));
		if (result)
		{
			SystemFunction.ShowIndicator(true);
			this.m_Delegate = dlgt;
		}
		return result;
	}
}
