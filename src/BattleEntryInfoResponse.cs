/// <summary>
/// Holds the BattleEntryInfo reply, which
/// ServerResponseParseHelper.ParseClass_BattleEntryInfoResponse fills while ParseResponse is
/// iterated. Strings start empty, numbers start at zero and arrays start null, so any field the
/// parser does not assign keeps that default.
/// </summary>
public class BattleEntryInfoResponse : ServerWebResponse
{
	public string						level_banner_id;
	public string						rule_banner_id;
	public string						prize_banner_id;
	public string						view_date;
	public int							battle_type;
	public int							sortie_fullscale;
	public int							sortie_limited;
	public string						str_fullscale;
	public string						str_limited;
	public int[]						nation_id;											///< 種族ID
	public int[]						nation_detail_id;									///< 国ID
	public int							defense;											///< 防衛
	public SSvWarSelectionLevelList[]	level_list;											///< 出撃可能レベルリスト

	public BattleEntryInfoResponse()
	{
		level_banner_id = string.Empty;
		rule_banner_id = string.Empty;
		prize_banner_id = string.Empty;
		view_date = string.Empty;
		battle_type = 0;
		sortie_fullscale = 0;
		sortie_limited = 0;
		str_fullscale = string.Empty;
		str_limited = string.Empty;
		nation_id = null;
		nation_detail_id = null;
		defense = 0;
		level_list = null;

		__type = "BattleEntryInfo";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleEntryInfoResponse(dictionary, this);
		while (true)
		{
			// MoveNext sits in its own try because C# forbids yield return inside a try that has a
			// catch. When MoveNext throws, SetException stores the exception and the loop ends, so
			// the caller gets a finished enumerator instead of an exception.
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
