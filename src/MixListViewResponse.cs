using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives the full mix list: per-kind maximums, the unit arrays and resource info. The arrays,
/// including unit_list, stay null until parsed, while resource starts as a new, empty object.
/// </summary>
public class MixListViewResponse : ServerWebResponse
{
	public int monster_max;
	public int supporter_max;
	public int pilot_max;
	public SSvMobileSuit[] monster_list;
	public SSvPilot[] pilot_list;
	public SSvSupporter[] supporter_list;
	public SSvUnit[] unit_list;
	public SSvResourceInfo resource;
	
	public MixListViewResponse()
	{
		monster_max = 0;
		supporter_max = 0;
		pilot_max = 0;
		monster_list = null;
		pilot_list = null;
		supporter_list = null;
		unit_list = null;
		resource = new SSvResourceInfo();
		__type = "MixListView";
	}
	
	/// <summary>
	/// Only MoveNext is guarded, because C# forbids yield return inside a try block that has a
	/// catch clause.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_MixListViewResponse(dictionary, this);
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
