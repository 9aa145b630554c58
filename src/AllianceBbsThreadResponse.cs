/*
 * Carries one page of a thread: the page position, the thread id, the subject and the message
 * array. The parse helper fills these fields from the reply dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsThreadResponse : ServerWebResponse
{
	public int page_current;
	public int page_max;
	public int thread_id;
	public string subject;
	public int mes_lengs;
	public SSvBoardMessage[] messages;

	/// <summary>
	/// These are the defaults. If the parse helper throws partway through, any field it has not yet
	/// assigned keeps them, so messages can still be null.
	/// </summary>
	public AllianceBbsThreadResponse()
	{
		this.page_current = 0;
		this.page_max = 0;
		this.thread_id = 0;
		this.subject = string.Empty;
		this.mes_lengs = 0;
		this.messages = null;
		this.__type = "AllianceBbsThread";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator en = ServerResponseParseHelper.ParseClass_AllianceBbsThreadResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!en.MoveNext())
				{
					break;
				}
			}
			catch (Exception exception)
			{
				Exception ex = exception;
				this.SetException(ex);
				break;
			}
			// Each step yields the helper's enumerator object itself rather than its Current
			// value.
			yield return en;
		}
		yield break;
	}
}
