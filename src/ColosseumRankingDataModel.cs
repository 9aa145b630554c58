/*
 * Holds one page of colosseum ranking data and requests further pages. The constructor and every
 * reply pass through UpdateContext, which copies the event ids, paging, rows and schedule text and
 * works out which row to focus. GetPage turns the controller's zero-based page and sort index into
 * one-based request values and picks the current or previous event id by mode. When the reply
 * arrives, it stores the mode and sort key, updates the context and calls the caller's callback.
 */
using System;
using UnityEngine;

public class ColosseumRankingDataModel : ConnectBase
{
	public enum AlterMode
	{
		Current,                                // 現在のランキング
		Previous,                               // 過去のランキング

		/// <summary>
		/// Used as the modulus when the controller cycles through the modes.
		/// </summary>
		AlterModeNum                            // モード数
	}

	public enum SortItem
	{
		Point,                                  // 絶対評価
		WinningMax,                             // 得点差(大)
		SortItemNum                             // 項目数
	}

	/// <summary>
	/// Indexed by SortKey, so the order must match SortItem: Point first, then WinningMax.
	/// </summary>
	public readonly string[] sortItemLabels = new string[] {
		Localization.Localize("COLOSSEUM_RANKING_HEADER_POINT"),
		Localization.Localize("COLOSSEUM_RANKING_HEADER_WINNING")
	};

	public int NowPage { get; private set; }                    // 現在ページ
	public int MaxPage { get; private set; }                    // 総ページ

	public int EventId { get; private set; }                    // ランキング現在イベントID
	public int PrevEventId { get; private set; }                // ランキング過去イベントID
	public int Ranking { get; private set; }                    // ユーザ順位
	public int RankingNum { get; private set; }                 // ランキング表示数
	public long UpdateTime { get; private set; }                // ランキング更新日時

	public int SortKey { get; private set; }                    // ソートキー
	public AlterMode Alter { get; private set; }                // 表示モード
	public string TermMessage { get; private set; }				// 表示期間の文字

	public SSvEventArenaRankingItem[] RankingList { get; private set; }

	public int OffsetIndex { get; private set; }

	public ColosseumRankingDataModel(EventArenaRankingViewResponse response)
	{
		UpdateContext(response);
	}

	/// <summary>
	/// Returns Request's result, and the callback receives the success flag. Alter and SortKey are
	/// set whenever the reply callback runs, whatever the success value.
	/// </summary>
	public bool GetPage(AlterMode alter, int page, int sortKey, string keyword, Action<bool> del = null)
	{
		// For example, page 0 and sortKey 1 are sent as page 1 and sort 2.
		var pageIndex = page + 1;
		var sortIndex = sortKey + 1;

		if (alter.Equals(AlterMode.Current)) {
			// The keyword flag is 1 only for a non-empty keyword, and a null keyword is sent as an
			// empty string.
			return Request(
				EventArenaRankingViewRequest.Create(EventId, pageIndex, 0, sortIndex, -1, 0, string.IsNullOrEmpty(keyword) ? 0 : 1, keyword ?? string.Empty),
				(success, response) => {
					Alter = alter;
					SortKey = sortKey;

					// ※注：レスポンスにイベントIDが含まれないのでトレース
					var resp = response as EventArenaRankingViewResponse;
					if (resp != null) {
						resp.event_id = EventId;
						UpdateContext(resp);
					}
					if (del != null) del(success);
				}
			);
		} else {
			return Request(
				EventArenaRankingViewRequest.Create(PrevEventId, pageIndex, 0, sortIndex, -1, 0, string.IsNullOrEmpty(keyword) ? 0 : 1, keyword ?? string.Empty),
				(success, response) => {
					Alter = alter;
					SortKey = sortKey;

					// ※注：レスポンスに以下のイベントIDが含まれないのでトレース
					var resp = response as EventArenaRankingViewResponse;
					if (resp != null) {
						resp.event_id = EventId;
						resp.prev_event_id = PrevEventId;
						UpdateContext(resp);
					}
					if (del != null) del(success);
				}
			);
		}
	}

	private void UpdateContext(EventArenaRankingViewResponse response)
	{
		EventId = response.event_id;
		PrevEventId = response.prev_event_id;
		// cur_page is one-based; for example, 3 becomes NowPage 2, and 0 or less clamps to 0.
		NowPage = Mathf.Max(response.cur_page - 1, 0);
		MaxPage = response.max_page;
		Ranking = response.rank;
		RankingNum = response.total_num;
		UpdateTime = response.update_date;
		this.RankingList = response.ranking_item;
		TermMessage = string.Format(Localization.Localize("COLOSSEUM_SCHEDULE_NOTICE"))
			.Replace("[VALUE_01]", response.str_begin_dt).Replace("[VALUE_02]", response.str_end_dt);

		// A non-negative offset_idx from the server is used as it is. Otherwise the list is
		// scanned for the player's user_key: a match at position 4 gives 4, and no match gives -1.
		if (response.offset_idx >= 0) {
			OffsetIndex = response.offset_idx;
		} else {
			var offset = 0;
			foreach (var item in RankingList) {
				if (item.user_key == PlayerContext.userID) {
					break;
				}
				++offset;
			}
			if (RankingList.Length == offset) {
				OffsetIndex = -1;
			} else {
				OffsetIndex = offset;
			}
		}
	}
}
