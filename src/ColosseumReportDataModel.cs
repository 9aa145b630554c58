/*
 * Holds one page of colosseum battle reports and its paging state, filled from either an event
 * arena (duel) or a practice arena (exam) list response. GetPage picks the list request by tab,
 * and a successful list response overwrites the page numbers, count and list through
 * UpdateContext. The detail methods hand the typed response straight to the caller. Every request
 * goes through the inherited Request with the same trailing true argument, and each method returns
 * Request's result.
 */
using System;
using UnityEngine;

public class ColosseumReportDataModel : ConnectBase
{
	private SSvBattleDetailReport[] reportList;
	public ColosseumReportDataModel(EventArenaReportListResponse response)
	{
		UpdateContext(response);
	}

	public ColosseumReportDataModel(PracticeArenaReportListResponse response)
	{
		UpdateContext(response);
	}
	/// <summary>
	/// NowPage is zero-based; MaxPage is stored exactly as the server sends it.
	/// </summary>
	public int NowPage{ get; private set; }
	public int MaxPage{ get; private set; }

	public int EventId{ get; private set; }
	public string EventName{ get; private set; }
	public int ReportNum{ get; private set; }
	public SSvBattleDetailReport[] ReportList
	{
		get { return reportList; }
		private set { reportList = value; }
	}

	/**
	 * 対象ページのリストを取得する.<br/>
	 * 履歴取得APIを呼ぶ<br/>
	 */
	public bool GetPage(int page, ColosseumReportController.TabType type, Action<bool> del = null)
	{
		// Converts the zero-based UI page to the one-based request page, so page 0 asks for page
		// 1. A tab value that matches neither branch returns false without sending a request or
		// calling del.
		var nowPage = page + 1;

		if(type == ColosseumReportController.TabType.Duel)
		{
			return GetEventArenaReportList(nowPage, del);
		}
		else if(type == ColosseumReportController.TabType.Exam)
		{
			return GetPracticeArenaReportList(nowPage, del);
		}
		return false;
	}

	/**
	 * 対戦詳細を取得する
	 */
	public bool GetReportDetail(long reportId, Action<bool, EventArenaReportDetailResponse> del = null)
	{
		// The duel detail request also carries EventId, which comes from the last event arena list
		// response.
		return Request(EventArenaReportDetailRequest.Create( reportId, EventId), (success, response)=>
		{
			// The as cast gives null for any other response type, which is why callers check res
			// for null as well as the success flag.
			var data = response as EventArenaReportDetailResponse;
			if(del != null)
			{
				del(success, data);
			}

		}, true);
	}

	public bool GetPracticeReportDetail(long reportId, Action<bool, PracticeArenaReportDetailResponse> del = null)
	{
		return Request(PracticeArenaReportDetailRequest.Create( reportId), (success, response)=>
		{
			var data = response as PracticeArenaReportDetailResponse;
			if(del != null)
			{
				del(success, data);
			}

		}, true);
	}

	/**
	* 対戦履歴リストを取得する
	*/
	public bool GetEventArenaReportList(int nowPage, Action<bool> del = null)
	{
		return Request(EventArenaReportListRequest.Create(EventId, nowPage), (success, response)=>
		{
			var data = response as EventArenaReportListResponse;
			// Only a successful response replaces the list; a failed one leaves the model as it was.
			if(success)
			{
				UpdateContext(data);
			}

			if(del != null)
			{
				del(success);
			}

		}, true);
	}

	/**
		* 対戦履歴リストを取得する
		*/
	public bool GetPracticeArenaReportList(int nowPage, Action<bool> del = null)
	{
		return Request(PracticeArenaReportListRequest.Create(nowPage), (success, response)=>
		{
			var data = response as PracticeArenaReportListResponse;
			if(success)
			{
				UpdateContext(data);
			}
			if(del != null)
			{
				del(success);
			}

		}, true);
	}

	private void UpdateContext(EventArenaReportListResponse response)
	{
		EventId = response.event_id;
		EventName = response.name;
		// The server page is one-based: page 3 gives NowPage 2, and a page of 0 or less clamps to
		// 0.
		NowPage = Mathf.Max(response.page - 1 , 0);
		MaxPage = response.page_max;
		ReportNum = response.report_num;
		this.ReportList = response.reports;
	}

	/// <summary>
	/// The practice response sets no EventName, so it keeps its earlier value, or null when the
	/// model was built from a practice response.
	/// </summary>
	private void UpdateContext(PracticeArenaReportListResponse response)
	{
		EventId = response.event_id;
		NowPage = Mathf.Max(response.page - 1 , 0);
		MaxPage = response.page_max;
		ReportNum = response.report_num;
		this.ReportList = response.reports;
	}
}
