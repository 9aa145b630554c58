using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Receives the tutorial battle overview: the end time, the battle name and the situation data. It
/// matches BattleSituationViewResponse but has no tower info, and situation_data starts as a new
/// instance.
/// </summary>
public class TutorialBattleSituationViewResponse : ServerWebResponse
{
	public long battle_fin_dt;
	public string battle_name;
	public SSvBattleSituationData situation_data;
	
	public TutorialBattleSituationViewResponse()
	{
		battle_fin_dt = 0;
		battle_name = string.Empty;
		situation_data = new SSvBattleSituationData();
		__type = "TutorialBattleSituationView";
	}
	
	/// <summary>
	/// A failing parse step is stored with SetException rather than thrown.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_TutorialBattleSituationViewResponse(dictionary, this);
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
