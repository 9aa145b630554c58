using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives the present-side mix lists together with a maximum for each kind. The maximums start at
/// 0 and the three arrays start as null, so callers should check for null before reading them.
/// </summary>
public class MixListPresentViewResponse : ServerWebResponse
{
	public int monster_max;
	public int supporter_max;
	public int pilot_max;
	public SSvMobileSuit[] monster_list;
	public SSvPilot[] pilot_list;
	public SSvSupporter[] supporter_list;
	
	public MixListPresentViewResponse()
	{
		monster_max = 0;
		supporter_max = 0;
		pilot_max = 0;
		monster_list = null;
		pilot_list = null;
		supporter_list = null;
		__type = "MixListPresentView";
	}
	
	/// <summary>
	/// Exceptions during parsing go to SetException and end the loop.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_MixListPresentViewResponse(dictionary, this);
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
