/*
 * Binds the colosseum portal screen to its data model. Setup copies the stats, stage name, rank
 * and banner into the view and subscribes to the view's button events, while Update refreshes the
 * sortie count and the recovery timer every frame. The result-detail button fetches fresh stats
 * that fill both a dialog and the portal. The other buttons open a web view or change scene with
 * arguments, turning off view events first except on the return to the colosseum top.
 */
using System;
using System.Collections.Generic;

public class ColosseumPortalController : ColosseumSortieController
{
	private ColosseumPortalDataModel dataModel;

	private ColosseumPortalView view;

	/// <summary>
	/// Relies on Setup having stored dataModel and view. When SortieCpCount is positive both counts
	/// are shown, so 3 and 2 give "3+2"; otherwise only "3" is shown.
	/// </summary>
	private void Update()
	{
		long time = dataModel.UpdateSortieCount();
		view.SortieCount = ((dataModel.SortieCpCount <= 0) ? string.Format("{0:D}", dataModel.SortieCount) : string.Format("{0:D}+{1:D}", dataModel.SortieCount, dataModel.SortieCpCount));
		view.RecoveryTime = TimeUtil.Time2String(time, TimeUtil.TIME_TYPE.HHMMSS);
	}

	public void Setup(ColosseumPortalDataModel dataModel, ColosseumPortalView view)
	{
		this.dataModel = dataModel;
		this.view = view;
		view.onInfo += OnInfo;
		view.onDetail += OnResultDetail;
		view.onRewardList += OnRewardList;
		view.onSortie += delegate
		{
			// The lambda captures the Setup parameter, so the sortie confirmation uses the model
			// passed here.
			OnConfirmSortie(dataModel);
		};
		view.onShop += OnShop;
		view.onReport += OnReport;
		view.onRanking += OnRanking;
		view.onColosseumTop += OnColoseumTop;
		// UpdateStats reads the stored fields, so it runs only after both are assigned.
		UpdateStats();
		view.StageName = dataModel.StageName;
		view.Rank = Localization.Localize("COLOSSEUM_LABEL_PRACTICE_RANK_" + dataModel.Rank);
		view.LoadBanner(dataModel.BannerId);
	}

	private void UpdateStats()
	{
		// Each label localizes a template and puts the number in its [VALUE_01] placeholder, so a
		// TotalWin of 12 fills COUNT_WIN with 12.
		view.TotalMatch = Localization.Localize("COUNT_BATTLE").Replace("[VALUE_01]", $"{dataModel.TotalMatch:D}");
		view.TotalWin = Localization.Localize("COUNT_WIN").Replace("[VALUE_01]", $"{dataModel.TotalWin:D}");
		view.TotalLose = Localization.Localize("COUNT_LOSE").Replace("[VALUE_01]", $"{dataModel.TotalLose:D}");
		view.TotalPoint = Localization.Localize("COUNT_POINT").Replace("[VALUE_01]", $"{dataModel.TotalPoint:D}");
		view.TotalRanking = Localization.Localize("COUNT_RANK").Replace("[VALUE_01]", $"{dataModel.TotalRanking:D}");
		view.Schedule = dataModel.TermMessage;
	}

	private void OnRewardList()
	{
		CommonWebView.Create(dataModel.RewardUri, Localization.Localize("COLOSSEUM_REWARD_LIST_TITLE"), "overlay", delegate
		{
		});
	}

	private void OnResultDetail()
	{
		// The dialog opens before the stats request, and no request is made if Open returns null.
		// Its fields are filled in the callback whatever isSuccess is, so a failed request shows
		// the values the model already held. UpdateStats then refreshes the portal's own labels
		// with the same numbers.
		ColosseumResultDetailDialog colosseumResultDetailDialog = ColosseumResultDetailDialog.Open("ui_fore");
		if (!(colosseumResultDetailDialog == null) && !dataModel.GetStats(delegate(bool isSuccess)
		{
			colosseumResultDetailDialog.Schedule = dataModel.TermMessage;
			colosseumResultDetailDialog.TotalMatch = Localization.Localize("COUNT_BATTLE").Replace("[VALUE_01]", $"{dataModel.TotalMatch:D}");
			colosseumResultDetailDialog.TotalWin = Localization.Localize("COUNT_WIN").Replace("[VALUE_01]", $"{dataModel.TotalWin:D}");
			colosseumResultDetailDialog.TotalLose = Localization.Localize("COUNT_LOSE").Replace("[VALUE_01]", $"{dataModel.TotalLose:D}");
			colosseumResultDetailDialog.Match = Localization.Localize("COUNT_BATTLE").Replace("[VALUE_01]", $"{dataModel.Match:D}");
			colosseumResultDetailDialog.Win = Localization.Localize("COUNT_WIN").Replace("[VALUE_01]", $"{dataModel.Win:D}");
			colosseumResultDetailDialog.Lose = Localization.Localize("COUNT_LOSE").Replace("[VALUE_01]", $"{dataModel.Lose:D}");
			colosseumResultDetailDialog.Winning = Localization.Localize("COUNT_WINNING_STREAK").Replace("[VALUE_01]", $"{dataModel.Winning:D}");
			colosseumResultDetailDialog.WinningMax = Localization.Localize("COUNT_WINNING").Replace("[VALUE_01]", $"{dataModel.WinningMax:D}");
			colosseumResultDetailDialog.Point = Localization.Localize("COUNT_POINT").Replace("[VALUE_01]", $"{dataModel.TotalPoint:D}");
			colosseumResultDetailDialog.Ranking = Localization.Localize("COUNT_RANK").Replace("[VALUE_01]", $"{dataModel.TotalRanking:D}");
			colosseumResultDetailDialog.WinningUpdate = dataModel.IsWinningUpdate;
			UpdateStats();
		}))
		{
		}
	}

	private void OnInfo()
	{
		CommonWebView.Create(dataModel.BannerUri, dataModel.StageName, "overlay", delegate
		{
		});
	}

	protected override void OnSortie()
	{
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[4]
		{
			new KeyValuePair<string, object>("type", UnitComposeDataModel.Type.Colosseum),
			new KeyValuePair<string, object>("event_id", dataModel.EventId),
			new KeyValuePair<string, object>("name", dataModel.StageName),
			new KeyValuePair<string, object>("event_info", dataModel.EventInfo)
		};
		// View events are disabled so no further taps reach this screen while unit_compose loads
		// with the arena's type, id, name and info.
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, args);
	}

	protected override void OnShop()
	{
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[1]
		{
			new KeyValuePair<string, object>("catalog_id", 5003000)
		};
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, args);
	}

	private void OnReport()
	{
		// Opens the report scene on its Duel tab at page 0 for this event.
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[3]
		{
			new KeyValuePair<string, object>("event_id", dataModel.EventId),
			new KeyValuePair<string, object>("report_type", ColosseumReportController.TabType.Duel),
			new KeyValuePair<string, object>("page", 0)
		};
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("colosseum_report", SceneManager.Type.Object, true, args);
	}

	private void OnRanking()
	{
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[2]
		{
			new KeyValuePair<string, object>("event_id", dataModel.EventId),
			new KeyValuePair<string, object>("page", 0)
		};
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("colosseum_ranking", SceneManager.Type.Object, true, args);
	}

	private void OnColoseumTop()
	{
		KeyValuePair<string, object>[] args = new KeyValuePair<string, object>[0];
		SceneManager.ChangeScene("colosseum_top", SceneManager.Type.Object, true, args);
	}
}
