/// <summary>
/// Receives the BattleEntryMenu reply, the largest of these battle replies. Besides the sortie
/// counts and unlock details it has calendar, event schedule, quick, daily, siege, event and arena
/// sections. ParseResponse drives ServerResponseParseHelper.ParseClass_BattleEntryMenuResponse one
/// step per iteration and passes any thrown exception to SetException.
/// </summary>
public class BattleEntryMenuResponse : ServerWebResponse
{
	public int									today_id;
	public SSvWarSelectionCalender[]			calender_list;
	public SSvWarSelectionBattleSchedule[]		event_list;
	public SSvWarSelectionBattleQuick			battle_quick;
	public SSvWarSelectionDailyBattle			daily_battle;
	public SSvWarInfo							battle_sche_info;
	public SSvWarSelectionAreaSiege[]			area_siege_info;
	public int									sortie_fullscale;
	public int									sortie_limited;
	public string								str_fullscale;
	public string								str_limited;
	public long									fullscale_battle_begin_dt;
	/// <summary>
	/// These flags are ints rather than bools and default to 0 until the parser sets them.
	/// </summary>
	public int									is_fullscale_battle_begin;
	public int									is_beginner;									///< 初心者フラグ
	public string								unlock_qname;									///< 最大解放クエスト名 (babel)
	public int									unlock_qtab;									///< 最大解放クエスト難易度 (babel)
	public int									unlock_qstage;									///< 最大解放クエストステージ (babel)
	public SSvSkit								skit;											///< スキット情報
	public SSvWarSelectionEvent					event_info;
	public SSvWarSelectionArena					arena_info;										///< 闘技場

	public BattleEntryMenuResponse()
	{
		// The single-object sections (battle_quick, daily_battle, battle_sche_info, skit,
		// event_info, arena_info) are created up front, so they are non-null even when parsing
		// never assigns them. The three arrays start null and must be checked.
		today_id = 0;
		calender_list = null;
		event_list = null;
		battle_quick = new SSvWarSelectionBattleQuick();
		daily_battle = new SSvWarSelectionDailyBattle();
		battle_sche_info = new SSvWarInfo();
		area_siege_info = null;
		sortie_fullscale = 0;
		sortie_limited = 0;
		str_fullscale = string.Empty;
		str_limited = string.Empty;
		fullscale_battle_begin_dt = 0;
		is_fullscale_battle_begin = 0;
		is_beginner = 0;
		unlock_qname = string.Empty;
		unlock_qtab = 0;
		unlock_qstage = 0;
		skit = new SSvSkit();
		event_info = new SSvWarSelectionEvent();
		arena_info = new SSvWarSelectionArena();

		__type = "BattleEntryMenu";
	}

	public override System.Collections.IEnumerator ParseResponse(System.Collections.Generic.Dictionary<string, object> dictionary)
	{
		System.Collections.IEnumerator en = ServerResponseParseHelper.ParseClass_BattleEntryMenuResponse(dictionary, this);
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
