/*
 * Receives the battle-situation overview: the end time, the battle name, the situation data and
 * the important-tower info. The two nested objects start as new instances rather than null, so
 * they can be read before parsing sets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleSituationViewResponse : ServerWebResponse
{
	public long battle_fin_dt;
	public string battle_name;
	public SSvBattleSituationData situation_data;
	public SSvBattleSituationTowerImportant tower_info;
	
	public BattleSituationViewResponse()
	{
		battle_fin_dt = 0;
		battle_name = string.Empty;
		situation_data = new SSvBattleSituationData();
		tower_info = new SSvBattleSituationTowerImportant();
		__type = "BattleSituationView";
	}
	
	/// <summary>
	/// The enumerator is driven one step at a time, and a failure is recorded with SetException.
	/// </summary>
	public override IEnumerator ParseResponse (Dictionary<string, object> dictionary)
	{
		IEnumerator e = ServerResponseParseHelper.ParseClass_BattleSituationViewResponse(dictionary, this);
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
