/*
 * Drives the colosseum ranking screen by linking the ranking data model to its view. Setup
 * subscribes to the view's sort, alter, search and page events and shows the first page from the
 * model's initial state. Every user action goes through GetPage, which asks the model for a page.
 * Only a successful reply calls UpdatePage, which rebuilds the rows, page info, footer and mode
 * button from the model, so a failed request leaves the screen as it was.
 */
using UnityEngine;

using System;
using System.Collections.Generic;


public class ColosseumRankingController : MonoBehaviour
{
	private ColosseumRankingDataModel dataModel;
	private ColosseumRankingView view;

	/// <summary>
	/// Call this once per controller; every call adds another subscription to each view event.
	/// SortKey indexes sortItemLabels, which has two entries, so SortKey must be 0 or 1.
	/// </summary>
	public void Setup(ColosseumRankingDataModel dataModel, ColosseumRankingView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		view.onSort += OnSort;
		view.onAlter += OnAlter;
		view.onSearch += OnSearch;
		view.onUpdatePage += OnUpdatePage;
		view.Setup(view.GetComponent<NGUIScrollPanel>(), 0);
		view.Schedule = dataModel.TermMessage;
		view.Sort = dataModel.sortItemLabels[dataModel.SortKey];

		UpdatePage();
	}


	/// <summary>
	/// page and sortKey are zero-based here; the model converts them to the server's one-based
	/// values. Nothing happens if the request fails or is not started.
	/// </summary>
	private void GetPage(ColosseumRankingDataModel.AlterMode alter, int page, int sortKey, string keyword = "")
	{
		if (!dataModel.GetPage(alter, page, sortKey, keyword, (isSuccess) => {
			if (isSuccess) {
				UpdatePage();
			} else {
			}
		})) {
		}
	}


	private void UpdatePage()
	{
		if (dataModel.RankingList != null) {
			// The view calls back once per displayed row with its list index. OffsetIndex is
			// passed to the view; it is -1 when the player is not on the page.
			view.ResetPage(dataModel.RankingList.Length, (index, go, isInit) => {
				var itemView = go.GetComponent<ColosseumRankingItemView>();
				if (itemView != null) {
					var item = dataModel.RankingList[index];
					itemView.Rank = string.Format("{0:D}", item.rank);
					itemView.PlayerName = item.user_name;
					itemView.Point = string.Format("{0:D}", item.score_1);
					itemView.Winning = string.Format("{0:D}", item.score_2);

					// The local player's row gets the red button sprite and every other row gets
					// the green one.
					if (item.user_key == PlayerContext.userID) {
						itemView.PlayerEvent.GetComponentInChildren<UISprite>().spriteName = "btn_l_red";
					} else {
						itemView.PlayerEvent.GetComponentInChildren<UISprite>().spriteName = "btn_l_green";
					}


					// 補足：ページビューは項目移動時にも更新処理を行う、
					//       初期状態か見えていない時だけイベントを登録する。
					if (isInit) {
						itemView.onPlayer += OnPlayer;
					}
				}
			}, dataModel.OffsetIndex);
			view.UpdatePageInfo(dataModel.NowPage, dataModel.MaxPage);

			// The update label and date are blank for the previous ranking and filled in for the
			// current one.
			if (dataModel.Alter == ColosseumRankingDataModel.AlterMode.Previous) {
				view.Update = string.Empty;
				view.UpdateDate = string.Empty;
			} else {
				view.Update = Localization.Localize("COLOSSEUM_RANKING_FOOTER_UPDATE");
				view.UpdateDate = TimeUtil.GetDateTime(dataModel.UpdateTime, isLocal:true).ToString("yyyy/MM/dd HH:mm");
			}

			// The mode button is enabled only if the other ranking exists: while showing the
			// previous ranking it needs EventId > 0, and while showing the current one it needs
			// PrevEventId > 0.
			if (dataModel.Alter == ColosseumRankingDataModel.AlterMode.Previous) {
				view.IsEnableAlter = dataModel.EventId > 0;
			} else {
				view.IsEnableAlter = dataModel.PrevEventId > 0;
			}
			// The label names the mode the button switches to, not the mode shown now.
			view.Alter = (
				(dataModel.Alter == ColosseumRankingDataModel.AlterMode.Previous) ?
				Localization.Localize("COLOSSEUM_BUTTON_CURRENT_RANKING") :
				Localization.Localize("COLOSSEUM_BUTTON_PREVIOUS_RANKING")
			);

			view.Schedule = dataModel.TermMessage;
		}
	}


	private void OnPlayer(int index)
	{
		// The index comes from the row object's name, which ColosseumRankingItemView parses.
		if (dataModel.RankingList != null && index < dataModel.RankingList.Length) {
			var item = dataModel.RankingList[index];

			SystemFunction.DisableEvents(view.gameObject);

			SceneManager.ChangeScene("profile", SceneManager.Type.Object, true,
				new KeyValuePair<string, object>("user_id", item.user_key));
		}
	}


	private void OnSort()
	{
		// The sort dialog opens with the current SortKey preselected.
		var dialog = SortSettingDialog.Open("ui_fore", dataModel.sortItemLabels, null, new Tuple<int, int>(dataModel.SortKey, 0));
		dialog.TitleTranslationKey = "COLOSSEUM_RANKING_SORT_TITLE";
		dialog.okEvent.onClick += (_) => {
			if (dialog.itemContainer.centeredObject != null) {
				var result = dialog.itemContainer.centeredObject.GetComponent<SortSettingItem>();
				if (result != null) {
					view.Sort = dataModel.sortItemLabels[result.index];
					GetPage(dataModel.Alter, dataModel.NowPage, result.index);
				}
			}
			// The dialog closes even when no centered item or SortSettingItem is found.
			dialog.Close();
		};
	}


	private void OnAlter()
	{
		// Cycles through the modes by modulo: Current (0) gives (0+1)%2 = 1, Previous; Previous
		// (1) gives 2%2 = 0, Current. The page resets to 0.
		var alter = ((int)dataModel.Alter + 1) % (int)ColosseumRankingDataModel.AlterMode.AlterModeNum;
		GetPage((ColosseumRankingDataModel.AlterMode)alter, 0, dataModel.SortKey);
	}


	/// <summary>
	/// A search keeps the current mode, page and sort key.
	/// </summary>
	private void OnSearch(string keyword)
	{
		GetPage(dataModel.Alter, dataModel.NowPage, dataModel.SortKey, keyword);
	}


	private void OnUpdatePage(ScrollPageView pageView, int page)
	{
		GetPage(dataModel.Alter, page, dataModel.SortKey);
	}
}
