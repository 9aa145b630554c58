/// <summary>
/// Holds colosseum portal stats and links built from the first entry of an arena list response, and
/// refreshes the stats through a separate server request. The constructor passes energy to the base
/// model, then fills in the event identity, totals, schedule text and URIs. GetStats replaces the
/// daily and total figures only when the request succeeds, but it reports back to its caller either
/// way.
/// </summary>
public class ColosseumPortalDataModel : ColosseumSortieDataModel
{
	public int TotalMatch
	{
		get;
		private set;
	}

	public int TotalWin
	{
		get;
		private set;
	}

	public int TotalLose
	{
		get;
		private set;
	}

	public int Match
	{
		get;
		private set;
	}

	public int Win
	{
		get;
		private set;
	}

	public int Lose
	{
		get;
		private set;
	}

	public int Winning
	{
		get;
		private set;
	}

	public int WinningMax
	{
		get;
		private set;
	}

	public int TotalRanking
	{
		get;
		private set;
	}

	public long TotalPoint
	{
		get;
		private set;
	}

	public string TermMessage
	{
		get;
		private set;
	}

	public bool IsWinningUpdate
	{
		get;
		private set;
	}

	public string BannerId
	{
		get;
		private set;
	}

	public string BannerUri
	{
		get;
		private set;
	}

	public string RewardUri
	{
		get;
		private set;
	}

	public int Rank
	{
		get;
		set;
	}

	public ColosseumPortalDataModel(EventArenaListResponse response)
		: base(response.energy)
	{
		Rank = response.rank;
		// With a null or empty arena_list only Rank and the base model are set, so every string
		// property here stays null, BannerUri included.
		if (response.arena_list != null && response.arena_list.Length > 0)
		{
			SSvEventArenaListItem sSvEventArenaListItem = response.arena_list[0];
			base.EventId = sSvEventArenaListItem.event_id;
			base.StageName = sSvEventArenaListItem.name;
			base.EventInfo = sSvEventArenaListItem.event_info;
			TotalMatch = sSvEventArenaListItem.total_num;
			TotalWin = sSvEventArenaListItem.total_win;
			TotalLose = sSvEventArenaListItem.total_lose;
			TotalPoint = sSvEventArenaListItem.total_point;
			TotalRanking = sSvEventArenaListItem.total_rank;
			// The notice template is formatted with no arguments, then [VALUE_01] and [VALUE_02]
			// are replaced by the begin and end strings.
			TermMessage = string.Format(Localization.Localize("COLOSSEUM_SCHEDULE_NOTICE"), new object[0]).Replace("[VALUE_01]", sSvEventArenaListItem.str_begin_dt).Replace("[VALUE_02]", sSvEventArenaListItem.str_end_dt);
			BannerId = ((sSvEventArenaListItem.banner != null) ? sSvEventArenaListItem.banner.id : null);
			// banner_url_type 1 selects a game-server link built by GetUri; a missing banner or
			// reward gives an empty string.
			BannerUri = ((sSvEventArenaListItem.banner != null) ? GetUri(sSvEventArenaListItem.banner.url, sSvEventArenaListItem.banner.field, sSvEventArenaListItem.banner.banner_url_type == 1) : string.Empty);
			RewardUri = ((sSvEventArenaListItem.reward != null) ? GetUri(sSvEventArenaListItem.reward.url, sSvEventArenaListItem.reward.field, sSvEventArenaListItem.reward.banner_url_type == 1) : string.Empty);
		}
	}

	/// <summary>
	/// Returns what Request returns; the callback copies the stats only on success, but it always
	/// calls del with the success flag.
	/// </summary>
	public bool GetStats(System.Action<bool> del = null)
	{
		return Request(EventArenaStatsViewRequest.Create(base.EventId), delegate(bool success, ServerWebResponse response)
		{
			EventArenaStatsViewResponse eventArenaStatsViewResponse = response as EventArenaStatsViewResponse;
			if (success)
			{
				Match = eventArenaStatsViewResponse.today_num;
				Win = eventArenaStatsViewResponse.today_win;
				Lose = eventArenaStatsViewResponse.today_lose;
				TotalMatch = eventArenaStatsViewResponse.total_num;
				TotalWin = eventArenaStatsViewResponse.total_win;
				TotalLose = eventArenaStatsViewResponse.total_lose;
				Winning = eventArenaStatsViewResponse.cur_win_chain;
				WinningMax = eventArenaStatsViewResponse.max_win_chain;
				TotalRanking = eventArenaStatsViewResponse.total_rank;
				TotalPoint = eventArenaStatsViewResponse.total_point;
				IsWinningUpdate = eventArenaStatsViewResponse.flag_chain_update != 0;
			}
			if (del != null)
			{
				del(success);
			}
		}, true);
	}

	/// <summary>
	/// A game-server link is commonURL + url + ".do", with "?" + field appended when field is not
	/// empty, so url "a/b" and field "x=1" give commonURL + "a/b.do?x=1". Otherwise field is
	/// ignored and the link is noticeWebURL + url.
	/// </summary>
	private string GetUri(string url, string field, bool isGameServer)
	{
		if (isGameServer)
		{
			string text = NetworkContext.commonURL + url + ".do";
			if (!string.IsNullOrEmpty(field))
			{
				text = text + "?" + field;
			}
			return text;
		}
		return NetworkContext.noticeWebURL + url;
	}
}
