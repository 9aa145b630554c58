/*
 * Lists raid battle reports in a paged scroll view and opens a battle replay detail for a tapped
 * report. Wait waits for the first list response, sets up paging at that page and subscribes to
 * page changes; each page change requests that page from the server and redraws with the new
 * response. One connector serves both list and detail requests; while it is busy, further page or
 * detail requests are ignored, and it is aborted if the view is destroyed mid-request.
 */
using System.Collections.Generic;
using UnityEngine;

public class PassiveRaidEventReportController : ScrollPageView
{
	[SerializeField]
	private NGUIScrollPanel m_ScrollPanel;

	[SerializeField]
	private UIEventListener m_EventRanking;

	private ConnectBase m_Connector = new ConnectBase();

	private Procedure m_Proc = new Procedure();

	public EventAllianceRaidReportListResponse Response
	{
		get;
		set;
	}

	public int EventID
	{
		get;
		set;
	}

	private void Awake()
	{
		m_EventRanking.onClick = OnClickRanking;
		setPageButton();
	}

	private void Start()
	{
		m_Proc.Func = Wait;
	}

	private void Update()
	{
		m_Proc.Execute();
	}

	private void OnDestroy()
	{
		if (m_Connector != null && m_Connector.IsConnecting)
		{
			m_Connector.Abort();
		}
		m_Connector = null;
		m_Proc = null;
	}

	private void UpdatePage()
	{
		// Rebuilds the page items from the current response; the callback fills the item at each
		// index from the matching report.
		ResetPage(Response.reports.Length, delegate(int index, GameObject go, bool is_init)
		{
			ReportItemView component = go.GetComponent<ReportItemView>();
			if (!(component == null))
			{
				SSvBattleDetailReport ssvBattleDetailReport = Response.reports[index];
				// Nonzero battle_result and open_flg count as win and opened.
				component.IsWin = ssvBattleDetailReport.battle.battle_result != 0;
				component.IsOpened = ssvBattleDetailReport.open_flg != 0;
				component.AllianceName = ssvBattleDetailReport.battle.defense.alliance_name;
				component.PlayerName = ssvBattleDetailReport.battle.attack.user_name;
				component.LoadPlayerNationTexture(ssvBattleDetailReport.battle.attack.nation_id);
				component.EnemyName = ssvBattleDetailReport.battle.defense.user_name;
				component.LoadEnemyNationTexture(ssvBattleDetailReport.battle.defense.nation_id);
				component.Point = $"{ssvBattleDetailReport.battle.attack.point:D}";
				component.Arena = ssvBattleDetailReport.battle.field_name;
				component.DateTime = TimeUtil.GetDateTime(ssvBattleDetailReport.report_dt, true).ToString("yyyy/MM/dd\nHH:mm:ss");
				// The detail handler is added only when the item is first set up, so refreshing a
				// page does not stack handlers.
				if (is_init)
				{
					component.onConfirm += OnDetail;
				}
			}
		});
		// Server pages are 1-based and the scroll view's are 0-based, hence the minus one;
		// OnUpdatePage adds it back.
		UpdatePageInfo(Response.page - 1, Response.page_max);
	}

	private void Wait()
	{
		if (Response != null)
		{
			// Runs once: clearing the step afterwards keeps OnUpdatePage from being subscribed
			// twice.
			Setup(m_ScrollPanel, Response.page - 1);
			onUpdatePage += OnUpdatePage;
			UpdatePage();
			m_Proc.Func = null;
		}
	}

	private void OnDetail(int index)
	{
		// Requests the tapped report's detail; on success the battle manager is loaded additively,
		// the fields are copied into its detail response, and the report detail scene gets the
		// event id, raid mode and that data. A failed request changes nothing.
		if (!m_Connector.IsConnecting)
		{
			SSvBattleDetailReport item = Response.reports[index];
			m_Connector.Request(EventAllianceRaidReportDetailRequest.Create(EventID, item.report_id, 1), delegate(bool success, ServerWebResponse response)
			{
				if (success)
				{
					EventAllianceRaidReportDetailResponse eventAllianceRaidReportDetailResponse = response as EventAllianceRaidReportDetailResponse;
					if (eventAllianceRaidReportDetailResponse != null)
					{
						SceneManager.LoadAdditive("battle_manager");
						BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse
						{
							battle_result = eventAllianceRaidReportDetailResponse.battle_result,
							battle_script = eventAllianceRaidReportDetailResponse.battle_script,
							cur_report = eventAllianceRaidReportDetailResponse.cur_report,
							mons_a_list = eventAllianceRaidReportDetailResponse.mons_a_list,
							mons_d_list = eventAllianceRaidReportDetailResponse.mons_d_list,
							dead_msg_list = eventAllianceRaidReportDetailResponse.dead_msg_list,
							supporter_msg_list = eventAllianceRaidReportDetailResponse.supporter_msg_list,
							nation_a = eventAllianceRaidReportDetailResponse.nation_a,
							nation_d = eventAllianceRaidReportDetailResponse.nation_d,
							up_report = eventAllianceRaidReportDetailResponse.up_report,
							down_report = eventAllianceRaidReportDetailResponse.down_report,
							supp_a = eventAllianceRaidReportDetailResponse.supp_a,
							supp_d = eventAllianceRaidReportDetailResponse.supp_d
						};
						ReportBattleDetailResponse data = BattleManager.ReportBattleDetailResponse;
						SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, false, new KeyValuePair<string, object>("event_id", EventID), new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.RAID_ALLIANCE), new KeyValuePair<string, object>("event_detail", data));
					}
				}
			});
		}
	}

	private void OnClickRanking(GameObject go)
	{
		SceneManager.ChangeScene("event_passive_ranking", SceneManager.Type.Object, true, new KeyValuePair<string, object>("event_id", EventID));
	}

	private void OnUpdatePage(ScrollPageView pageView, int page)
	{
		if (!m_Connector.IsConnecting)
		{
			// page + 1 converts back to the server's 1-based numbering, e.g. scroll page 0
			// requests page 1.
			m_Connector.Request(EventAllianceRaidReportListRequest.Create(EventID, page + 1), delegate(bool success, ServerWebResponse response)
			{
				if (success)
				{
					EventAllianceRaidReportListResponse eventAllianceRaidReportListResponse = response as EventAllianceRaidReportListResponse;
					if (eventAllianceRaidReportListResponse != null)
					{
						Response = eventAllianceRaidReportListResponse;
						UpdatePage();
					}
				}
			});
		}
	}
}
