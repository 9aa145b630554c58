/*
 * Carries the resource info returned after a feed like. It starts as a new, empty SSvResourceInfo
 * before parsing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class FeedLikeThisResponse : ServerWebResponse
{
	public SSvResourceInfo resource;
	
	public FeedLikeThisResponse()
	{
		resource = new SSvResourceInfo();
		__type = "FeedLikeThis";
	}
	
	/// <summary>
	/// Errors thrown while stepping the parser are stored, not thrown.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_FeedLikeThisResponse(dictionary, this);
		for (;;) {
			try {
				if (!e.MoveNext ()) {
					break;
				}
			} catch (Exception ex) {
				SetException (ex);
				break;
			}
			yield return e;
		}
	}
}
