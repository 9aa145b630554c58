/*
 * One page of alliance board threads, with the current and last page numbers and a total count,
 * filled by the parse helper.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class AllianceBbsResponse : ServerWebResponse
{
	public int total_num;

	public SSvBoardThread[] threads;

	public int page_cur;

	public int page_max;

	public AllianceBbsResponse()
	{
		// These defaults hold until the parse sets them; if threads is left unset it stays null,
		// not empty, so callers must check for null.
		this.total_num = 0;
		this.threads = null;
		this.page_cur = 0;
		this.page_max = 0;
		this.__type = "AllianceBbs";
	}

	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator enumerator = ServerResponseParseHelper.ParseClass_AllianceBbsResponse(dictionary, this);
		for (;;)
		{
			try
			{
				if (!enumerator.MoveNext())
				{
					break;
				}
			}
			catch (Exception ex)
			{
				base.SetException(ex);
				break;
			}
			yield return enumerator;
		}
		yield break;
	}
}
