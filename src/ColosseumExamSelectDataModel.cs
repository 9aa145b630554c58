/*
 * Holds the three practice lists of the colosseum selection screen, each with a current page and a
 * maximum page, plus the player's rank; the base class receives the response's energy. Both the
 * constructor and the request callback store a received list as Exam, Base or Land by the
 * practice_type of its first entry. They also reset that list's page to 1 and compute its page
 * count. RequestPracticeArenaList sends a new request and shows the indicator, and the callback
 * stores the result and then runs the caller's delegate once.
 */
using System;
using UnityEngine;

/// <summary>
/// 闘技場試験選択画面データモデル
/// </summary>
public class ColosseumExamSelectDataModel : ColosseumSortieDataModel
{
	private SSvEventArenaPracticeListItem[] m_ExamInfo;	// 試練の一覧
	private SSvEventArenaPracticeListItem[] m_BaseInfo;	// 中級の一覧
	private SSvEventArenaPracticeListItem[] m_LandInfo;	// 上級の一覧
	private int m_ExamPage;		// 試練の現在ページ数
	private int m_BasePage;		// 中級の現在ページ数
	private int m_LandPage;		// 上級の現在ページ数
	private int m_ExamPageMax;	// 試練の最大ページ数
	private int m_BasePageMax;	// 中級の最大ページ数
	private int m_LandPageMax;	// 上級の最大ページ数

	/// <summary>
	/// Held only between an accepted Request and its callback, then cleared so each delegate runs
	/// at most once.
	/// </summary>
	private Action<bool> m_Delegate;	// データリクエスト後に呼ばれるデリゲート

	/// <summary>
	/// サーバーの練習種別
	/// </summary>
	public enum ExamType
	{
		/// <summary>
		/// Server values for practice_type; these differ from the controller's ExamType numbering.
		/// </summary>
		Exam = 2,
		Base = 1,
		Land = 0,
	}

	/// <summary>
	/// 通信結果からデータモデルを生成
	/// </summary>
	/// <param name="response">Response.</param>
	public ColosseumExamSelectDataModel(PracticeArenaListResponse response) : base(response.energy)
	{
		// Only the first entry's practice_type is checked, so the whole list is stored under that
		// one type. A null or empty list leaves every list, page and Rank unset.
		if (response.arena_list != null && response.arena_list.Length > 0) {
			if (response.arena_list[0].practice_type == (int)ExamType.Exam) {
				m_ExamInfo = response.arena_list;
				m_ExamPage = 1;
				// The page count rounds up: 10 entries at 9 per page give 10 / 9 = 1.11, so 2
				// pages.
				m_ExamPageMax = Mathf.CeilToInt((float)response.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
			} else if (response.arena_list[0].practice_type == (int)ExamType.Base) {
				m_BaseInfo = response.arena_list;
				m_BasePage = 1;
				m_BasePageMax = Mathf.CeilToInt((float)response.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
			} else if (response.arena_list[0].practice_type == (int)ExamType.Land) {
				m_LandInfo = response.arena_list;
				m_LandPage = 1;
				m_LandPageMax = Mathf.CeilToInt((float)response.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
			}
			Rank = response.rank;
		}
	}

	/// <summary>
	/// ランク
	/// </summary>
	/// <value>The rank.</value>
	public int Rank { get; set; }

	public SSvEventArenaPracticeListItem[] ExamInfo { get { return m_ExamInfo; } }
	public SSvEventArenaPracticeListItem[] BaseInfo { get { return m_BaseInfo; } }
	public SSvEventArenaPracticeListItem[] LandInfo { get { return m_LandInfo; } }

	public int ExamPage    { get { return m_ExamPage; }    set { m_ExamPage = value; } }
	public int BasePage    { get { return m_BasePage; }    set { m_BasePage = value; } }
	public int LandPage    { get { return m_LandPage; }    set { m_LandPage = value; } }
	public int ExamPageMax { get { return m_ExamPageMax; } set { m_ExamPageMax = value; } }
	public int BasePageMax { get { return m_BasePageMax; } set { m_BasePageMax = value; } }
	public int LandPageMax { get { return m_LandPageMax; } set { m_LandPageMax = value; } }

	/// \データリクエスト通信関数
	public bool RequestPracticeArenaList(int type, System.Action<bool> dlgt)
	{
		// The indicator is shown and the delegate kept only when Request accepts the call; on
		// false nothing is stored and the delegate is never run.
		bool result = Request(PracticeArenaListRequest.Create(type), CallbackPracticeArenaList);
		if (result == true) {
			SystemFunction.ShowIndicator(true);
			m_Delegate = dlgt;
		}
		return result;
	}

	// \通信完了時に呼ばれるコールバック関数
	private void CallbackPracticeArenaList(bool success, ServerWebResponse response) {
		// The indicator is hidden first whatever the outcome, and the delegate receives the
		// success flag even when the call failed or the list is empty.
		SystemFunction.ShowIndicator(false);
		if (success == true) {
			PracticeArenaListResponse pAresponse = response as PracticeArenaListResponse;
			if (pAresponse != null && pAresponse.arena_list != null && pAresponse.arena_list.Length > 0) {
				if (pAresponse.arena_list[0].practice_type == (int)ExamType.Exam) {
					m_ExamInfo = pAresponse.arena_list;
					m_ExamPage = 1;
					m_ExamPageMax = Mathf.CeilToInt((float)pAresponse.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
				} else if (pAresponse.arena_list[0].practice_type == (int)ExamType.Base) {
					m_BaseInfo = pAresponse.arena_list;
					m_BasePage = 1;
					m_BasePageMax = Mathf.CeilToInt((float)pAresponse.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
				} else if (pAresponse.arena_list[0].practice_type == (int)ExamType.Land) {
					m_LandInfo = pAresponse.arena_list;
					m_LandPage = 1;
					m_LandPageMax = Mathf.CeilToInt((float)pAresponse.arena_list.Length / ColosseumExamSelectController.PAGE_NUM);
				}
				Rank = pAresponse.rank;
			}
		}
		if (m_Delegate != null) {
			m_Delegate.Invoke(success);
			m_Delegate = null;
		}
	}
}
