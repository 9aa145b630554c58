/*
 * Drives the colosseum report list screen. It keeps a data model and a view, reads the starting
 * tab from the scene argument "report_type", and fills the view's scrolling pages with one row per
 * report in the model's current list. When the view asks for another page, OnUpdatePage passes the
 * request to the model's GetPage and redraws through UpdatePage once the fetch succeeds. Tapping a
 * row runs OnDetail, which requests that report's detail and blocks the screen with a translucent
 * wall while it waits. On success it loads the battle manager additively and switches to the
 * report detail scene. Setup must run before UpdatePage or OnDetail, because both use the model
 * and view it stores.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ColosseumReportController : MonoBehaviour
{
	/// <summary>
	/// The int values Duel = 0 and Exam = 1 are cast to and from the int stored under "report_type"
	/// in the scene args, so reordering the members changes which tab a stored value selects.
	/// </summary>
	public enum TabType
	{
		Duel,
		Exam,
	}

	private ColosseumReportDataModel dataModel = null;
	private ColosseumReportView view = null;
	private TabType type = TabType.Duel;

	public TabType Tab
	{
		get { return type; }
		set { type = value; }
	}

	public ColosseumReportDataModel DataModel
	{
		get { return dataModel; }
		set { dataModel = value; }
	}

	/// <summary>
	/// Cancels a model request that is still running when this component is destroyed. dataModel
	/// has no null check here, so it must already be set through Setup or DataModel.
	/// </summary>
	void OnDestroy()
	{
		if(dataModel.IsConnecting)
			dataModel.Abort();
	}

	public void Setup(ColosseumReportDataModel dataModel, ColosseumReportView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		// シーンから持ってくるだけ
		object type_obj;
		// The boxed argument is unboxed as int and then cast to the enum, so it must be stored as
		// an int; a stored 1 selects Exam. When the key is missing, the tab falls back to Duel.
		if(SceneManager.CurrentScene.args.TryGetValue("report_type", out type_obj))
		{
			type = (TabType)(int)type_obj;
		}
		else
		{
			type = TabType.Duel;
		}

		// Page navigation in the view is routed to OnUpdatePage, which fetches the requested page
		// and redraws the list.
		view.onUpdatePage += OnUpdatePage;

		// Sets up the paging base view with the scroll panel found on the view's own GameObject.
		view.Setup(view.GetComponent<NGUIScrollPanel>(), 0);

		// Draws the list the model already holds from its constructor response, without sending a
		// new request.
		UpdatePage();
	}

	/// <summary>
	/// Rebuilds the rows from the model's current ReportList and does nothing while that list is
	/// null. Both tabs bind the same fields except Point: Duel shows the attacker's point formatted
	/// with D (1250 becomes "1250"), while Exam always shows "-".
	/// </summary>
	public void UpdatePage()
	{
		if(dataModel.ReportList != null)
		{
			if(type == TabType.Duel)
			{
				// The row callback receives the row's index into ReportList, the row GameObject
				// and an isInit flag. A row without a ReportItemView component is left as it is.
				view.ResetPage(dataModel.ReportList.Length, (index, go, isInit) =>
				{
					var report = go.GetComponent<ReportItemView>();
					if(report != null)
					{
						var detailReport = dataModel.ReportList[index];
						// A nonzero battle_result shows the row as a win, and a nonzero open_flg
						// marks it as already opened.
						report.IsWin = (detailReport.battle.battle_result != 0);
						report.IsOpened = (detailReport.open_flg != 0);
						report.AllianceName = detailReport.battle.defense.alliance_name;
						report.PlayerName = detailReport.battle.attack.user_name;
						report.LoadPlayerNationTexture(detailReport.battle.attack.nation_id);
						report.EnemyName = detailReport.battle.defense.user_name;
						report.LoadEnemyNationTexture(detailReport.battle.defense.nation_id);
						report.Point = string.Format("{0:D}", detailReport.battle.attack.point);
						report.Arena = detailReport.battle.field_name;
						// The "\n" in the format string puts the date and the time on separate
						// lines of the row.
						report.DateTime = TimeUtil.GetDateTime(detailReport.report_dt, true).ToString("yyyy/MM/dd\nHH:mm:ss");
						// OnDetail is attached only when isInit is true, which keeps one handler
						// per row object. Subscribing on every refresh would stack handlers and
						// open the detail once for each of them.
						if(isInit)
						{
							report.onConfirm += OnDetail;
						}
					}
				}, 0);
				// Page info uses the model's zero-based NowPage together with MaxPage as received
				// from the server.
				view.UpdatePageInfo(dataModel.NowPage, dataModel.MaxPage);
			}
			else if(type == TabType.Exam)
			{
				view.ResetPage(dataModel.ReportList.Length, (index, go, isInit) =>
				{
					var report = go.GetComponent<ReportItemView>();
					if(report != null)
					{
						var detailReport = dataModel.ReportList[index];
						report.IsWin = (detailReport.battle.battle_result != 0);
						report.IsOpened = (detailReport.open_flg != 0);
						report.AllianceName = detailReport.battle.defense.alliance_name;
						report.PlayerName = detailReport.battle.attack.user_name;
						report.LoadPlayerNationTexture(detailReport.battle.attack.nation_id);
						report.EnemyName = detailReport.battle.defense.user_name;
						report.LoadEnemyNationTexture(detailReport.battle.defense.nation_id);
						report.Point = "-";
						report.Arena = detailReport.battle.field_name;
						report.DateTime = TimeUtil.GetDateTime(detailReport.report_dt, true).ToString("yyyy/MM/dd\nHH:mm:ss");
						if(isInit)
						{
							report.onConfirm += OnDetail;
						}
					}
				}, 0);
				view.UpdatePageInfo(dataModel.NowPage, dataModel.MaxPage);
			}
		}
	}

	/// <summary>
	/// Ignored while a request is running and for any index past the end of the current list. The
	/// tab decides whether the duel or the practice detail request is used.
	/// </summary>
	void OnDetail(int index)
	{
		if(dataModel.IsConnecting) return;

		if(dataModel.ReportList != null && index < dataModel.ReportList.Length)
		{
			var report = dataModel.ReportList[index];

			// 会話SE
			SeManager.PlaySE( 87 );

			// The dialog group name is taken before the request so that the failure callback
			// clears exactly the wall created in that group below.
			var groupName = ModalDialog.GetGroupName();

			if(type == TabType.Duel)
			{
				// The wall is added only when GetReportDetail reports that the request was issued.
				// A failed or empty response clears that group and restores the dialog group name.
				if(dataModel.GetReportDetail(report.report_id, (isSuccess, res) =>
				{
					if(isSuccess && res != null)
					{
						// The battle manager scene is loaded and the static
						// ReportBattleDetailResponse is set before the scene switch, because the
						// same object is also handed to report_detail as "event_detail".
						SceneManager.LoadAdditive("battle_manager");
						BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse
						{
							battle_result = res.battle_result,
							battle_script = res.battle_script,
							cur_report = res.cur_report,
							mons_a_list = res.mons_a_list,
							mons_d_list = res.mons_d_list,
							dead_msg_list = res.dead_msg_list,
							supporter_msg_list = res.supporter_msg_list,
							nation_a = res.nation_a,
							nation_d = res.nation_d,
							up_report = res.up_report,
							down_report = res.down_report,
							supp_a = res.supp_a,
							supp_d = res.supp_d
						};
						// Only the duel path passes the response's view_event_id as "event_id";
						// the exam path sends just the mode and the detail.
						var pairs = new []
						{
							new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.COLOSSEUM),
							new KeyValuePair<string, object>("event_detail", BattleManager.ReportBattleDetailResponse),
							new KeyValuePair<string, object>("event_id", res.view_event_id)
						};
						SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, false, pairs);
					}
					else
					{
						UIManager.ClearGroup(groupName);
						ModalDialog.BackGroupName(groupName);
					}
				}))
				{
					UIManager.BeginGroup(groupName);
					UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
					UIManager.EndGroup();
				}
			}
			else if(type == TabType.Exam)
			{
				// The practice detail request is keyed by the report id alone, with no event id.
				if(dataModel.GetPracticeReportDetail(report.report_id, (isSuccess, res) =>
				{
					if(isSuccess && res != null)
					{
						SceneManager.LoadAdditive("battle_manager");
						BattleManager.ReportBattleDetailResponse = new ReportBattleDetailResponse
						{
							battle_result = res.battle_result,
							battle_script = res.battle_script,
							cur_report = res.cur_report,
							mons_a_list = res.mons_a_list,
							mons_d_list = res.mons_d_list,
							dead_msg_list = res.dead_msg_list,
							supporter_msg_list = res.supporter_msg_list,
							nation_a = res.nation_a,
							nation_d = res.nation_d,
							up_report = res.up_report,
							down_report = res.down_report,
							supp_a = res.supp_a,
							supp_d = res.supp_d
						};
						var pairs = new []
						{
							new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.COLOSSEUMEXAM),
							new KeyValuePair<string, object>("event_detail", BattleManager.ReportBattleDetailResponse)
						};
						SceneManager.ChangeScene("report_detail", SceneManager.Type.Object, false, pairs);
					}
					else
					{
						UIManager.ClearGroup(groupName);
						ModalDialog.BackGroupName(groupName);
					}
				}))
				{
					UIManager.BeginGroup(groupName);
					UIManager.Instantiate("Assets/Resources/Prefabs/System/wall_translucence.prefab", "ui_fore");
					UIManager.EndGroup();
				}
			}
		}
	}

	/**
	 * ページを更新する
	 */
	private void OnUpdatePage(ScrollPageView pageView, int page)
	{
		// Page requests are ignored while another request runs. The page number here is
		// zero-based, and GetPage turns it into the one-based number the list API uses. A failed
		// fetch leaves the displayed list unchanged.
		if(dataModel.IsConnecting) return;

		// モデルのページ切り替え
		dataModel.GetPage(page, type, (isSuccess) =>
		{
			// 取得出来た場合
			if(isSuccess)
			{
				// リストを更新
				UpdatePage();
			}
		});
	}
}
