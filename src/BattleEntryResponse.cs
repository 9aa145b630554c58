/// <summary>
/// Receives the BattleEntry reply with the same fields and defaults as BattleEntryCancelResponse;
/// only the parse helper it calls and the __type it records differ. Callers can therefore read the
/// schedule info, calendar, sortie counts, nation ids and level list the same way after either
/// call.
/// </summary>
public class BattleEntryResponse : ServerWebResponse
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

	public BattleEntryResponse()
	{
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

		__type = "BattleEntry";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		// The helper gets this instance and writes into it, so the fields above are its output.
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleEntryResponse(dictionary, this);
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
