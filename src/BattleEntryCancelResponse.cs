/// <summary>
/// Receives the BattleEntryCancel reply. ParseResponse runs
/// ServerResponseParseHelper.ParseClass_BattleEntryCancelResponse over the decoded dictionary to
/// fill these fields, one step per iteration, and records any exception on the response instead of
/// throwing it.
/// </summary>
public class BattleEntryCancelResponse : ServerWebResponse
{
	public SSvWarInfo					battle_sche_info;
	public SSvWarSelectionCalender[]	calender_list;
	public int							sortie_fullscale;
	public int							sortie_limited;
	public string						str_fullscale;
	public string						str_limited;
	public string						view_date;
	public int[]						nation_id;												///< 種族ID
	public int[]						nation_detail_id;										///< 国ID
	public SSvWarSelectionLevelList[]	level_list;												///< 出撃可能レベルリスト

	public BattleEntryCancelResponse()
	{
		// Only battle_sche_info starts as an object; the array fields stay null until parsing
		// assigns them, so readers must check them for null.
		battle_sche_info = new SSvWarInfo();
		calender_list = null;
		sortie_fullscale = 0;
		sortie_limited = 0;
		str_fullscale = string.Empty;
		str_limited = string.Empty;
		view_date = string.Empty;
		nation_id = null;
		nation_detail_id = null;
		level_list = null;

		__type = "BattleEntryCancel";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleEntryCancelResponse(dictionary, this);
		while (true)
		{
			try
			{
				if (!en.MoveNext()) break;
			}
			catch (System.Exception e)
			{
				SetException(e);
				break;
			}
			yield return en;
		}
	}
}
