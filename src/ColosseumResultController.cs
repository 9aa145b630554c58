/*
 * Shows the result screen after colosseum sorties. Setup fills the view with the player's details,
 * this run's and the total records through localized templates, the support card, the deck slots
 * and a list of per-match results. It also subscribes the view's player, alliance and once-more
 * events. Update calls the model's UpdateSortieCount every frame. Tapping a match fetches its
 * detail and opens report_detail, and OnSortie and OnShop override the base class to move to unit
 * compose or the shop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ColosseumResultController : ColosseumSortieController
{
	private ColosseumResultDataModel dataModel = null;
	private ColosseumResultView view = null;

	/// <summary>
	/// These localized strings are resolved when the component is created, not when Setup runs.
	/// </summary>
	private string fmtMatch = Localization.Localize("COUNT_MATCH");
	private string strCaptionWin = Localization.Localize("COLOSSEUM_CAPTION_WIN");
	private string strCaptionLose = Localization.Localize("COLOSSEUM_CAPTION_LOSE");

	/// <summary>
	/// dataModel is dereferenced without a check, so Setup must run before the first Update.
	/// </summary>
	void Update ()
	{
		dataModel.UpdateSortieCount();
	}

	public void Setup(ColosseumResultDataModel dataModel, ColosseumResultView view)
	{
		this.dataModel = dataModel;
		this.view = view;

		view.onPlayer += OnPlayer;
		view.onAlliance += OnAlliance;
		// The once-more handler captures the model passed to Setup.
		view.onOnceMore += () => { OnConfirmSortie(dataModel); };

		view.LoadNationIcon(PlayerContext.nationID);
		view.PlayerName = PlayerContext.menuInfo.user_name;
		view.AllianceName = PlayerContext.menuInfo.alliance_name;
		view.StageName = dataModel.StageName;

		// Each template's "[VALUE_01]" is replaced by the number formatted with D, so 12 puts "12"
		// in its place. ResultPointFrom gets " →" appended so that it reads as a change towards
		// ResultPointTo.
		view.ResultMatch = Localization.Localize("COUNT_BATTLE").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultMatch));
		view.ResultWin = Localization.Localize("COUNT_WIN").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultWin));
		view.ResultLose = Localization.Localize("COUNT_LOSE").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultLose));
		view.ResultPoint = Localization.Localize("COUNT_POINT").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultPoint));
		view.ResultPointFrom = Localization.Localize("COUNT_POINT").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultPointFrom)) + " →";
		view.ResultPointTo = Localization.Localize("COUNT_POINT").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.ResultPointTo));

		view.TotalMatch = Localization.Localize("COUNT_BATTLE").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.TotalMatch));
		view.TotalWin = Localization.Localize("COUNT_WIN").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.TotalWin));
		view.TotalLose = Localization.Localize("COUNT_LOSE").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.TotalLose));
		view.TotalWinning = Localization.Localize("COUNT_WINNING_STREAK").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.TotalWinning));
		view.TotalWinningMax = Localization.Localize("COUNT_WINNING").Replace("[VALUE_01]", string.Format("{0:D}", dataModel.TotalWinningMax));
		view.TotalWinningUpdate = dataModel.IsWinningUpdate;

		// The lock image stays visible until the support card texture has loaded; the callback
		// then hides it and fills in the level and stamina.
		view.SupportCardImageLock.gameObject.SetActive(true);
		var path = string.Format("Assets/Application/Textures/Cards/M/SP/sp_m_{0}.png", dataModel.Unit.s_id);
		TextureLoader.SetFullPath(view.SupportCardImage, path, () =>
		{
			view.SupportCardImageLock.gameObject.SetActive(false);
			view.SupportLevel.text = dataModel.Unit.s_lv.ToString();
			// Stamina is scaled against 300: a value of 150 gives a slider of 0.5 and green.
			// Values below 100 are red, and 200 or more are blue.
			view.SupportStamina.sliderValue = (float)dataModel.Unit.s_stamina / 300;
            view.SupportStamina.foreground.GetComponent<UISprite>().color = dataModel.Unit.s_stamina < 100 ? CardUtils.Red: dataModel.Unit.s_stamina < 200 ? CardUtils.Green : CardUtils.Blue;
		});

		// deck
		var deck = view.DeckView;
		if(deck != null)
		{
			for(var i = 0; i < deck.SlotCount; i++)
			{
				var item = deck[i];
				if(item != null)
				{
					// Both card ids are reset to -1 first, so a slot with no MS data or no master
					// data keeps -1. Otherwise the MS card id becomes the slot index.
					item.MS.CardId = -1;
					item.Pilot.CardId = -1;

					// ms
					var ms = dataModel.GetMSInfo(i);
					if(ms != null)
					{
						var mst = DataContext.GetMobileSuitBaseData(ms.m_id);
						if(mst != null)
						{
							item.MS.CardId = i;
							item.MS.Cost = mst.cost;
							item.MS.Lv = ms.m_lv;
							item.MS.HP = ms.m_hp;
							item.MS.Gauge = (float)ms.m_stamina / 300;
							item.MS.GaugeFore.color = ms.m_stamina < 100 ? CardUtils.Red: ms.m_stamina < 200 ? CardUtils.Green : CardUtils.Blue;

							// Flags an MS whose type does not match the stage's ground type with
							// an alert icon and message.
							if(UnitComposeUtil.IsTypeMismatch(dataModel.GroundType, mst))
							{
								item.MS.StatusIcon = CardView.Status.Alert;
								item.MS.StatusMsg = Localization.Localize("UNIT_TYPE_MISMATCH");
							}

							CardUtils.LoadMSTexture(item.MS, ms.m_id, ms.p_id);

							item.MS.LayoutCondition();
						}
					}

					// Every non-null slot, filled or empty, is set to OK, locked and shown in MS
					// mode.
					item.SetSlotStatus(SlotView.Status.OK);
					item.Lock(true);
					item.SelectMode(SlotView.Mode.MS);
				}
			}
		}

		if(dataModel.ReportList != null && dataModel.ReportList.Length > 0)
		{
			view.ResetResultItems(dataModel.ReportList.Length, (src, go, isInit) =>
			{
				var item = go.GetComponent<ColosseumResultItemView>();
				if(item != null)
				{
					// The report index comes from the row GameObject's name, not from src, so the
					// name must parse as an int or int.Parse throws.
					int index = int.Parse(go.name);
					var report = dataModel.ReportList[index];
					item.Match = fmtMatch.Replace("[VALUE_01]", string.Format("{0:D}", report.idx));
					// A nonzero flag_win shows the win caption; zero shows the lose caption.
					item.Status = report.flag_win != 0 ? strCaptionWin : strCaptionLose;

					if(isInit)
					{
						item.onDetail += OnDetail;
					}
				}
			});
		}
	}

	private void OnPlayer()
	{
		SystemFunction.DisableEvents(view.gameObject);
		var pairs = new []
		{
			new KeyValuePair<string, object>("user_id", PlayerContext.userID)
		};
		SceneManager.ChangeScene("profile", SceneManager.Type.Object, true, pairs);
	}

	private void OnAlliance()
	{
		SystemFunction.DisableEvents(view.gameObject);
		var pairs = new KeyValuePair<string, object>[0];
		SceneManager.ChangeScene("alliance", SceneManager.Type.Object, true, pairs);
	}

	/**
	 * 戦歴詳細で開く
	 */
	private void OnDetail(int index)
	{
		// Follows the same detail path as the report list's duel tab, but the copied detail has no
		// up_report or down_report and no event_id is passed to report_detail.
		if(dataModel.IsConnecting) return;

		if(dataModel.ReportList != null && index < dataModel.ReportList.Length)
		{
			var report = dataModel.ReportList[index];

			// 会話SE
			SeManager.PlaySE( 87 );

			var groupName = ModalDialog.GetGroupName();

			if(dataModel.GetReportDetail(report.report_id, (isSuccess, res) =>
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
						supp_a = res.supp_a,
						supp_d = res.supp_d
					};
					var pairs = new []
					{
						new KeyValuePair<string, object>("event_mode", ReportDetail.ReportEventType.COLOSSEUM),
						new KeyValuePair<string, object>("event_detail", BattleManager.ReportBattleDetailResponse),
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

	protected override void OnSortie()
	{
		var pairs = new []
		{
			new KeyValuePair<string, object>("type", UnitComposeDataModel.Type.Colosseum),
			new KeyValuePair<string, object>("event_id", dataModel.EventId),
			new KeyValuePair<string, object>("event_info", dataModel.EventInfo),
			new KeyValuePair<string, object>("name", dataModel.StageName),
		};
		// Events on the view are disabled before the scene change so that no further taps are
		// handled while leaving.
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("unit_compose", SceneManager.Type.Object, true, pairs);
	}

	protected override void OnShop()
	{
		var pairs = new []
		{
			new KeyValuePair<string, object>("catalog_id", 5003000),
		};
		// Disables the view's events and then opens the shop scene with the given catalog id.
		SystemFunction.DisableEvents(view.gameObject);
		SceneManager.ChangeScene("cpshop", SceneManager.Type.Object, true, pairs);
	}
}
