/*
 * Turns a scene name and an optional argument dictionary into one server request, sends it, and
 * records the outcome in static state. The string-keyed Request dispatches to a per-scene builder.
 * Each builder reads its arguments with defaults, chooses a request type from those arguments,
 * tutorial state or saved settings, and hands the request to the private Request. That method
 * resets the shared flags, sends the request through ServerWebRequestFacade, and its callbacks
 * fill m_Success, m_FaitalError and m_Response before calling the caller's callback. Callers
 * either pass a callback or poll IsDone and IsSuccess, then read the result through Response<T>;
 * Abort cancels the request currently tracked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ConnectManager : SingletonBase<ConnectManager>
{
	/// <summary>
	/// Handle returned by ServerWebRequestFacade.Request for the request in flight. Each send
	/// overwrites it and both callbacks set it back to null, so Abort can only reach the most
	/// recently sent request.
	/// </summary>
	private static ServerWebRequest m_Request;

	/// <summary>
	/// Set only by the success callback, and cleared at the start of every send and on failure, so
	/// Response&lt;T&gt; yields null while a request is pending or after it failed.
	/// </summary>
	private static ServerWebResponse m_Response;

	/// <summary>
	/// Cleared at each send and set by the success callback. RequestTitle and
	/// RequestOptionUserTakeover also set it directly when no account is saved, without any network
	/// call.
	/// </summary>
	private static bool m_Success;

	/// <summary>
	/// Copied from the access manager's FatalError in the failure callback and cleared at each
	/// send; IsFatalError reads it.
	/// </summary>
	private static bool m_FaitalError;

	private static bool m_Done;

	//****************************************
	// static
	//****************************************
	// 通信状態
	public static bool IsDone
	{
		get
		{
			// Reads none of this class's fields; it asks the access manager for SERVER_TYPE.SIM
			// whether it is still connecting, so its value follows that manager's state rather
			// than the request tracked here.
			return !ServerWebAccessManager.Instance(SERVER_TYPE.SIM).IsConnecting;
		}
	}

	// 成功フラグ
	public static bool IsSuccess
	{
		get
		{
			return m_Success;
		}
	}

	// 停止フラグ
	public static bool IsFatalError
	{
		get
		{
			return m_FaitalError;
		}
	}

	public static T Response<T>() where T : ServerWebResponse
	{
		// The "as" cast gives null both when nothing is stored and when the stored response is
		// another class, so callers must name the response type that matches the request they
		// sent, as RequestColosseumResult does with EventArenaLastSortieResultResponse.
		ServerWebResponse response = m_Response;
		return response as T;
	}

	// リクエスト
	public static bool Request(string scene, Dictionary<string, object> args)
	{
		// Without a callback, the outcome can only be learned by polling IsDone, IsSuccess and
		// Response<T>.
		return ConnectManager.Request(scene, null, args);
	}

	public static bool Request(string scene, Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Scene names are matched by exact, case-sensitive comparison. Some names differ from
		// their builders: "ranking" goes to RequestRankingPersonal, "fin_result" to
		// RequestBattleFinResult, "report_detail" to RequestReportBattleDetail.
		if (scene != null)
		{
			if (scene == "title")
			{
				return ConnectManager.RequestTitle(dlgt, args);
			}
			if (scene == "login_select_world")
			{
				return ConnectManager.RequestLoginSelectWorld(dlgt, args);
			}
			if (scene == "login_bonus")
			{
				return ConnectManager.RequestLoginBonus(dlgt, args);
			}
			if (scene == "colony")
			{
				return ConnectManager.RequestColony(dlgt, args);
			}
			if (scene == "colony_visit")
			{
				return ConnectManager.RequestColonyVisit(dlgt, args);
			}
			if (scene == "unit_compose")
			{
				return ConnectManager.RequestUnitCompose(dlgt, args);
			}
			if (scene == "tutorial_unit_compose")
			{
				return ConnectManager.RequestTutorialUnitCompose(dlgt, args);
			}
			if (scene == "tutorial_repair")
			{
				return ConnectManager.RequestTutorialRepair(dlgt, args);
			}
			if (scene == "war_selection")
			{
				return ConnectManager.RequestWarSelection(dlgt, args);
			}
			if (scene == "social_map")
			{
				return ConnectManager.RequestSocialMap(dlgt, args);
			}
			if (scene == "alliance")
			{
				return ConnectManager.RequestAlliance(dlgt, args);
			}
			if (scene == "profile")
			{
				return ConnectManager.RequestProfile(dlgt, args);
			}
			if (scene == "quest")
			{
				return ConnectManager.RequestQuest(dlgt, args);
			}
			if (scene == "mail")
			{
				return ConnectManager.RequestMail(dlgt, args);
			}
			if (scene == "black_list")
			{
				return ConnectManager.RequestBlackList(dlgt, args);
			}
			if (scene == "board")
			{
				return ConnectManager.RequestBoard(dlgt, args);
			}
			if (scene == "ranking")
			{
				return ConnectManager.RequestRankingPersonal(dlgt, args);
			}
			if (scene == "situation")
			{
				return ConnectManager.RequestSituation(dlgt, args);
			}
			if (scene == "report")
			{
				return ConnectManager.RequestReport(dlgt, args);
			}
			if (scene == "fin_result")
			{
				return ConnectManager.RequestBattleFinResult(dlgt, args);
			}
			if (scene == "report_list")
			{
				return ConnectManager.RequestBattleReportList(dlgt, args);
			}
			if (scene == "report_detail")
			{
				return ConnectManager.RequestReportBattleDetail(dlgt, args);
			}
			if (scene == "synthesis")
			{
				return ConnectManager.RequestSynthesis(dlgt, args);
			}
			if (scene == "warehouse")
			{
				return ConnectManager.RequestWarehouse(dlgt, args);
			}
			if (scene == "presentbox")
			{
				return ConnectManager.RequestPresentbox(dlgt, args);
			}
			if (scene == "gacha")
			{
				return ConnectManager.RequestGacha(dlgt, args);
			}
			if (scene == "cpshop")
			{
				return ConnectManager.RequestCPShop(dlgt, args);
			}
			if (scene == "cpbuy")
			{
				return ConnectManager.RequestCPBuy(dlgt, args);
			}
			if (scene == "auction")
			{
				return ConnectManager.RequestAuction(dlgt, args);
			}
			if (scene == "action_top_room")
			{
				return ConnectManager.RequestActionTopRoomSelect(dlgt, args);
			}
			if (scene == "action_top_mission")
			{
				return ConnectManager.RequestActionTopMissionSelect(dlgt, args);
			}
			if (scene == "action_result")
			{
				return ConnectManager.RequestActionResult(dlgt, args);
			}
			if (scene == "action_ms_top")
			{
				return ConnectManager.RequestActionMsTop(dlgt, args);
			}
			if (scene == "action_ms_purchase")
			{
				return ConnectManager.RequestActionMsPurchase(dlgt, args);
			}
			if (scene == "action_ms_skill_config")
			{
				return ConnectManager.RequestActionMsSkillConfig(dlgt, args);
			}
			if (scene == "option_notification")
			{
				return ConnectManager.RequestOptionNotification(dlgt, args);
			}
			if (scene == "option_user_takeover")
			{
				return ConnectManager.RequestOptionUserTakeover(dlgt, args);
			}
			if (scene == "event_passive")
			{
				return ConnectManager.RequestEventPassive(dlgt, args);
			}
			if (scene == "event_passive_raid")
			{
				return ConnectManager.RequestEventPassiveRaid(dlgt, args);
			}
			if (scene == "event_passive_ranking")
			{
				return ConnectManager.RequestEventPassiveRanking(dlgt, args);
			}
			if (scene == "event_passive_report")
			{
				return ConnectManager.RequestEventPassiveReport(dlgt, args);
			}
			if (scene == "war_records")
			{
				return ConnectManager.RequestWarRecords(dlgt, args);
			}
			if (scene == "colosseum_portal")
			{
				return ConnectManager.RequestColosseumPortal(dlgt, args);
			}
			if (scene == "colosseum_result")
			{
				return ConnectManager.RequestColosseumResult(dlgt, args);
			}
			if (scene == "colosseum_report")
			{
				return ConnectManager.RequestColosseumReport(dlgt, args);
			}
			if (scene == "colosseum_ranking")
			{
				return ConnectManager.RequestColosseumRanking(dlgt, args);
			}
			if (scene == "battle_quick")
			{
				return ConnectManager.RequestBattleQuick(dlgt, args);
			}
			if (scene == "battle_quick_vs")
			{
				return ConnectManager.RequestBattleQuickVs(dlgt, args);
			}
			if (scene == "exchange")
			{
				return ConnectManager.RequestExchange(dlgt, args);
			}
			if (scene == "collection")
			{
				return ConnectManager.RequestCollection(dlgt, args);
			}
			if (scene == "colosseum_exam")
			{
				return ConnectManager.RequestColosseumExam(dlgt, args);
			}
			if (scene == "colosseum_top")
			{
				return ConnectManager.RequestColosseumTop(dlgt, args);
			}
			if (scene == "history")
			{
				return ConnectManager.RequestHistory(dlgt, args);
			}
		}
		// A null or unmatched scene returns false and sends nothing. Builders can also return
		// false themselves, as RequestReportBattleDetail with "event_mode" and
		// RequestOptionNotification without an account do.
		return false;
	}

	// 中止
	public static void Abort()
	{
		// When no request is tracked, nothing happens. This method does not reset m_Success,
		// m_FaitalError or m_Response; they keep whatever the last send or callback left.
		if (ConnectManager.m_Request != null)
		{
			ServerWebRequestFacade.Abort(ConnectManager.m_Request);
			ConnectManager.m_Request = null;
		}
	}

	// リクエスト
	public static bool RequestTitle(Action<bool> dlgt, Dictionary<string, object> args)
	{
		string account = SaveContext.loginAccount;
		bool result;
		// With no saved login account, nothing is sent: m_Success becomes true and true is
		// returned, but dlgt is never called, so a caller waiting only on the callback gets no
		// answer.
		if (string.IsNullOrEmpty(account))
		{
			ConnectManager.m_Success = true;
			result = true;
		}
		else
		{
			// The login info built from the saved account, UUID and language supplies every
			// credential field of CommonWorldSelectRequest. Errors here go to
			// TitleMain.ErrorHandler_RequestTitle.
			LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, SaveContext.language);
			CommonWorldSelectRequest commonWorldSelectRequest = CommonWorldSelectRequest.Create(info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id);
			result = ConnectManager.Request(commonWorldSelectRequest, dlgt, new ServerWebAccessManager.ErrorMessageHandler(TitleMain.ErrorHandler_RequestTitle));
		}
		return result;
	}

	public static bool RequestLoginSelectWorld(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Unlike RequestTitle, this overload does not check for an empty account and passes no
		// error handler.
		LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(SaveContext.loginAccount, SaveContext.UUID, SaveContext.language);
		CommonWorldSelectRequest commonWorldSelectRequest = CommonWorldSelectRequest.Create(info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id);
		return ConnectManager.Request(commonWorldSelectRequest, dlgt, null);
	}

	// リクエスト
	public static bool RequestLoginBonus(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The handler returns true for every response without inspecting it; the three-argument
		// overload lets a caller supply a different one.
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler = delegate(ServerWebResponse resp)
		{
			return true;
		};
		return ConnectManager.RequestLoginBonus(dlgt, args, errmsgHandler);
	}

	// リクエスト
	public static bool RequestLoginBonus(Action<bool> dlgt, Dictionary<string, object> args, ServerWebAccessManager.ErrorMessageHandler errmsgHandler)
	{
		return ConnectManager.Request(LoginStampRequest.Create(), dlgt, errmsgHandler);
	}

	// リクエスト
	public static bool RequestColony(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Same always-true handler as RequestLoginBonus; pass a handler to the overload below to
		// change error handling.
		ServerWebAccessManager.ErrorMessageHandler errmsgHandler = delegate(ServerWebResponse resp)
		{
			return true;
		};
		return ConnectManager.RequestColony(dlgt, args, errmsgHandler);
	}

	public static bool RequestColony(Action<bool> dlgt, Dictionary<string, object> args, ServerWebAccessManager.ErrorMessageHandler errmsgHandler)
	{
		ServerWebRequestFunctions req = null;
		// Only during the tutorial are args read here. "tutorial_type" defaults to -1 when args is
		// null or lacks the key; outside the tutorial args are ignored and a plain town request is
		// sent.
		if (TutorialManager.IsTutorial)
		{
			int tutorialType = -1;
			if (args != null && args.ContainsKey("tutorial_type"))
			{
				// Unboxing with (int) needs the stored value to be a boxed int; a boxed long or
				// enum stored under this key throws InvalidCastException. The same holds for every
				// (int) read of args in this class.
				tutorialType = (int)args["tutorial_type"];
			}
			req = Tutorial2TownRequest.Create(tutorialType);
		}
		else
		{
			req = TownRequest.Create();
		}
		return ConnectManager.Request(req, dlgt, errmsgHandler);
	}

	// リクエスト
	public static bool RequestColonyVisit(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// A null args or a missing "town-visit" key sends visit id 0.
		if (args == null || !args.TryGetValue("town-visit", out value))
		{
			value = 0;
		}
		int visitId = (int)value;
		return ConnectManager.Request(TownVisitRequest.Create(visitId), dlgt, null);
	}

	public static bool RequestUnitCompose(Action<bool> dlgt, Dictionary<string, object> args)
	{
		int battleType = 0;
		// Maps the "type" argument to the battle type number of UnitListViewRequest: EventRaid 1,
		// EventRaidAlliance 2, Colosseum 3, ColosseumExam 4. Any other type, or none, stays 0.
		// Example: Colosseum with event_id 7 sends (3, 7, 0).
		if (args != null && args.ContainsKey("type"))
		{
			switch ((UnitComposeDataModel.Type)((int)args["type"]))
			{
			case UnitComposeDataModel.Type.EventRaid:
				battleType = 1;
				break;
			case UnitComposeDataModel.Type.EventRaidAlliance:
				battleType = 2;
				break;
			case UnitComposeDataModel.Type.Colosseum:
				battleType = 3;
				break;
			case UnitComposeDataModel.Type.ColosseumExam:
				battleType = 4;
				break;
			}
		}
		int eventId = 0;
		if (args != null && args.ContainsKey("event_id"))
		{
			eventId = (int)args["event_id"];
		}
		int practiceId = 0;
		if (args != null && args.ContainsKey("practice_id"))
		{
			practiceId = (int)args["practice_id"];
		}
		// Errors here go to BattleFinCheck.ErrMsgHandler, the same handler used by war selection,
		// synthesis and auction.
		return ConnectManager.Request(UnitListViewRequest.Create(battleType, eventId, practiceId), dlgt, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public static bool RequestTutorialUnitCompose(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The tutorial unit compose screen and the tutorial repair screen share one request class;
		// the only difference is argument 0 here and 1 in RequestTutorialRepair.
		return ConnectManager.Request(Tutorial2UnitListViewRequest.Create(0), dlgt, null);
	}

	public static bool RequestTutorialRepair(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(Tutorial2UnitListViewRequest.Create(1), dlgt, null);
	}

	public static bool RequestWarSelection(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(BattleEntryMenuRequest.Create(), dlgt, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	// リクエスト
	public static bool RequestSocialMap(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The four filters start from saved user ints, each defaulting to 0. Args override them
		// only when "disp_type" is present, and each override key is applied on its own.
		int colonyFilterLeft = SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyLeft, 0);
		int colonyFilterRight = SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyColonyRight, 0);
		int allianceFilterLeft = SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceLeft, 0);
		int allianceFilterRight = SystemFunction.LoadUserInt(SocialMapMain.filterConditionSaveKeyAllianceRight, 0);
		object dispType;
		if (args != null && args.TryGetValue("disp_type", out dispType))
		{
			object colonyLeft;
			if (args.TryGetValue("co_filter_l", out colonyLeft))
			{
				colonyFilterLeft = (int)colonyLeft;
			}
			object colonyRight;
			if (args.TryGetValue("co_filter_r", out colonyRight))
			{
				colonyFilterRight = (int)colonyRight;
			}
			object allianceLeft;
			if (args.TryGetValue("al_filter_l", out allianceLeft))
			{
				allianceFilterLeft = (int)allianceLeft;
			}
			object allianceRight;
			if (args.TryGetValue("al_filter_r", out allianceRight))
			{
				allianceFilterRight = (int)allianceRight;
			}
			// A "disp_type" of 1 sends the alliance map with the alliance filters. A value of 0 or
			// any other value sends the colony map with the colony filters, as a missing disp_type
			// does. Example: disp_type 2 with co_filter_l 3 sends SocialMapRequest(3, saved right
			// colony filter).
			int type = (int)dispType;
			if (type != 0)
			{
				if (type != 1)
				{
					return ConnectManager.Request(SocialMapRequest.Create(colonyFilterLeft, colonyFilterRight), dlgt, null);
				}
				return ConnectManager.Request(SocialMapAllianceRequest.Create(allianceFilterLeft, allianceFilterRight), dlgt, null);
			}
		}
		return ConnectManager.Request(SocialMapRequest.Create(colonyFilterLeft, colonyFilterRight), dlgt, null);
	}

	// リクエスト
	public static bool RequestAlliance(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// A missing alliance_id becomes -1. An id equal to the player's own alliance_id is also
		// sent as -1, so asking for one's own alliance by id and asking with no id both send
		// AllianceRequest(-1). Example: own alliance 42, argument 42 → -1.
		if (args == null || !args.TryGetValue("alliance_id", out value))
		{
			value = -1;
		}
		int allianceId = (int)value;
		if (PlayerContext.resource.alliance_id == allianceId)
		{
			allianceId = -1;
		}
		return ConnectManager.Request(AllianceRequest.Create(allianceId), dlgt, null);
	}

	// リクエスト
	public static bool RequestProfile(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// A null args or a missing "user_id" key sends -1.
		if (args == null || !args.TryGetValue("user_id", out value))
		{
			value = -1;
		}
		int userId = (int)value;
		return ConnectManager.Request(UserProfileRequest.Create(userId), dlgt, null);
	}

	public static bool RequestQuest(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// A null args is replaced by a new dictionary, so the defaults below can be written in and
		// read back through the same lookups as values the caller supplied.
		if (args == null)
		{
			args = new Dictionary<string, object>();
		}
		// 開くジャンル・ステージの優先順位：リクエスト > 前回開いたもの > ゲーム進行 > 最初から
		QuestTreeMapGenre.QuestGenreType questGenreType = QuestTreeMapGenre.QuestGenreType.MAIN;
		int stageNum = QuestTreeMapStage.MIN_STAGE_NUM;
		int focusColumn = 1;

		// ローカル履歴あり
		if (QuestTreeMapLocalStrage.HasInfo())
		{
			questGenreType = QuestTreeMapLocalStrage.GetLastAccessGenreType();
			stageNum = QuestTreeMapLocalStrage.GetLastAccessStageNum(questGenreType);
			focusColumn = QuestTreeMapLocalStrage.GetLastAccessFocusColumn(questGenreType, stageNum);
		}
		// ローカル履歴なし
		// チュートリアル中 → デフォルト（メイン、1-1）
		else if (!TutorialManager.IsTutorial)
		{
			// ゲーム進行あり
			SSvQuest tutorialQuest = NewQuestTreeMapDataModel.GetPlayerContextQuest();
			if (tutorialQuest != null)
			{
				QuestTreeMapCell qtc = QuestTreeMapCell.GetCellByGroupId(tutorialQuest.group_id);
				if (qtc != null)
				{
					questGenreType = qtc.GenreType;
					stageNum = qtc.Stage.Num;
					focusColumn = qtc.Position.Column;
				}
			}
		}
		
		// Only keys the caller did not supply are added, and each is recorded. They are removed
		// again before the request is sent, so the caller's dictionary ends with the same keys it
		// came with.
		List<string> addedKeys = new List<string>();
		if (!args.ContainsKey("genre_type"))
		{
			args["genre_type"] = questGenreType;
			addedKeys.Add("genre_type");
		}
		if (!args.ContainsKey("stage_num"))
		{
			args["stage_num"] = stageNum;
			addedKeys.Add("stage_num");
		}
		if (!args.ContainsKey("focus_pos_x"))
		{
			args["focus_pos_x"] = focusColumn;
			addedKeys.Add("focus_pos_x");
		}
		object groupIdValue;
		int groupId = 0;
		object genreValue;
		QuestTreeMapGenre.QuestGenreType genreType = QuestTreeMapGenre.QuestGenreType.NONE;
		QuestTreeMapCell cellByGroupId = null;
		// "quest_group_id" is tried before "group_id". When the group resolves to a cell, that
		// cell's genre, stage and ColumnNum decide the request, overriding all genre defaults.
		if (args != null && (args.TryGetValue("quest_group_id", out groupIdValue) || args.TryGetValue("group_id", out groupIdValue)))
		{
			groupId = (int)groupIdValue;
			cellByGroupId = QuestTreeMapCell.GetCellByGroupId(groupId);
		}
		// "quest_genre" takes precedence over "genre_type". Because "genre_type" was filled above
		// when missing, genreType stays NONE only if one of these keys holds the NONE value.
		if (args != null && (args.TryGetValue("quest_genre", out genreValue) || args.TryGetValue("genre_type", out genreValue)))
		{
			genreType = (QuestTreeMapGenre.QuestGenreType)((int)genreValue);
		}
		int initStageNum;
		int initFocusColumn;
		if (cellByGroupId != null)
		{
			genreType = cellByGroupId.GenreType;
			initStageNum = cellByGroupId.Stage.Num;
			initFocusColumn = cellByGroupId.ColumnNum;
		}
		else
		{
			// Without a cell, the stage and focus column come from local storage for the chosen
			// genre. A NONE genre is first replaced by the last accessed genre.
			if (genreType == QuestTreeMapGenre.QuestGenreType.NONE)
			{
				genreType = QuestTreeMapLocalStrage.GetLastAccessGenreType();
			}
			initStageNum = QuestTreeMapLocalStrage.GetLastAccessStageNum(genreType);
			initFocusColumn = QuestTreeMapLocalStrage.GetLastAccessFocusColumn(genreType, initStageNum);
		}
		// The initial values are stored in QuestMain and the quest model is loaded from
		// PlayerContext.quest before the send. They stay set even if the request later fails.
		QuestMain.InitGenreType = genreType;
		QuestMain.InitStageNum = initStageNum;
		QuestMain.InitFocusColumn = initFocusColumn;
		NewQuestTreeMapDataModel.Instance.SetQuest(PlayerContext.quest);
		foreach (string key in addedKeys)
		{
			args.Remove(key);
		}
		return ConnectManager.Request(QuestTreeMapRequest.Create((int)genreType, initStageNum, initFocusColumn), dlgt, null);
	}

	public static bool RequestMail(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The mail, block list and board builders ignore args and pass a fixed argument of 1.
		return ConnectManager.Request(MailInBoxRequest.Create(1), dlgt, null);
	}

	public static bool RequestBlackList(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(BlockuserListViewRequest.Create(1), dlgt, null);
	}

	public static bool RequestBoard(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(AllianceBbsRequest.Create(1), dlgt, null);
	}

	// リクエスト
	public static bool RequestRankingPersonal(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The sort and faction come from saved user ints "RankingSort" (default 4) and
		// "RankingFaction" (default 0). The other arguments are fixed and args is ignored.
		int sortType = SystemFunction.LoadUserInt("RankingSort", 4);
		int faction = SystemFunction.LoadUserInt("RankingFaction", 0);
		return ConnectManager.Request(RankingViewPersonalRequest.Create(0, faction, 0, sortType, 1, 1, string.Empty), dlgt, null);
	}

	public static bool RequestSituation(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// A battle_type of 5 in the current war info selects the quick-battle request. The same
		// value 5 selects the quick variant in RequestBattleFinResult and forces filter 0 in
		// RequestBattleReportList.
		if (PlayerContext.warInfo.battle_type == 5)
		{
			return ConnectManager.Request(BattleQuickSituationViewRequest.Create(), dlgt, null);
		}
		return ConnectManager.Request(BattleSituationViewRequest.Create(), dlgt, null);
	}

	public static bool RequestReportBattleDetail(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// The mere presence of "event_mode", whatever its value, returns false without sending.
		if (args != null && args.TryGetValue("event_mode", out value))
		{
			return false;
		}
		if (args == null || !args.TryGetValue("type", out value))
		{
			value = -1;
		}
		int type = (int)value;
		if (args == null || !args.TryGetValue("filter", out value))
		{
			value = -1;
		}
		int filter = (int)value;
		if (args == null || !args.TryGetValue("battle_id", out value))
		{
			value = -1;
		}
		int battleId = (int)value;
		if (args == null || !args.TryGetValue("id", out value))
		{
			// The default is a boxed long, because unboxing with (long) needs a boxed long. A
			// caller storing an int under "id" would cause an InvalidCastException.
			value = -1L;
		}
		long id = (long)value;
		if (args == null || !args.TryGetValue("daily_begin_day_id", out value))
		{
			value = -1;
		}
		int dailyBeginDayId = (int)value;
		return ConnectManager.Request(ReportBattleDetailRequest.Create(type, filter, battleId, id, dailyBeginDayId, 0), dlgt, null);
	}

	public static bool RequestBattleFinResult(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// battle_id defaults to -1 and battle_type to 0. Only 5 selects the quick-battle result
		// request.
		if (args == null || !args.TryGetValue("battle_id", out value))
		{
			value = -1;
		}
		int battleId = (int)value;
		if (args == null || !args.TryGetValue("battle_type", out value))
		{
			value = 0;
		}
		int battleType = (int)value;
		if (battleType == 5)
		{
			return ConnectManager.Request(BattleQuickFinResultRequest.Create(battleId), dlgt, null);
		}
		return ConnectManager.Request(BattleFinResultRequest.Create(battleId), dlgt, null);
	}

	// リクエスト
	public static bool RequestBattleReportList(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		// A missing serverApiName becomes an empty string, which selects the per-battle list. Any
		// name other than "BattleReportList" instead sends the daily list with daily_page and
		// daily_begin_day_id, both defaulting to -1.
		if (args == null || !args.TryGetValue("serverApiName", out value))
		{
			value = string.Empty;
		}
		string apiName = (string)value;
		if (apiName == string.Empty || apiName == "BattleReportList")
		{
			if (args == null || !args.TryGetValue("battle_id", out value))
			{
				value = -1;
			}
			int battleId = (int)value;
			if (args == null || !args.TryGetValue("page", out value))
			{
				value = -1;
			}
			int page = (int)value;
			if (args == null || !args.TryGetValue("type", out value))
			{
				value = -1;
			}
			int type = (int)value;
			if (args == null || !args.TryGetValue("battle_type", out value))
			{
				value = -1;
			}
			int battleType = (int)value;
			int filter;
			// For battle types 2 and 5, and for -1 when the key is missing, filter is forced to 0
			// and "filter" is not read. Other types read it with default -1. Example: battle_type
			// 3 without filter → -1; battle_type 5 with filter 7 → 0.
			if (battleType == 2 || battleType == 5 || battleType == -1)
			{
				filter = 0;
			}
			else
			{
				if (args == null || !args.TryGetValue("filter", out value))
				{
					value = -1;
				}
				filter = (int)value;
			}
			// The arguments go in the order battleId, type, page, filter, which is not the order
			// they were read in.
			return ConnectManager.Request(BattleReportListRequest.Create(battleId, type, page, filter), dlgt, null);
		}
		if (args == null || !args.TryGetValue("daily_page", out value))
		{
			value = -1;
		}
		int dailyPage = (int)value;
		if (args == null || !args.TryGetValue("daily_begin_day_id", out value))
		{
			value = -1;
		}
		int dailyBeginDayId = (int)value;
		return ConnectManager.Request(BattleReportDailyListRequest.Create(dailyPage, dailyBeginDayId), dlgt, null);
	}

	// リクエスト
	public static bool RequestReport(Action<bool> dlgt, Dictionary<string, object> args)
	{
		object value;
		if (args == null || !args.TryGetValue("page", out value))
		{
			// Here page defaults to 1, unlike the -1 most other keys in this class get.
			value = 1;
		}
		int page = (int)value;
		if (args == null || !args.TryGetValue("tab", out value))
		{
			value = -1;
		}
		int tab = (int)value;
		// Tabs 2, 3 and 4 select the quest, daily and quick battle lists. Any other tab besides -1
		// sends the battle list with "flag_view_alliance" (default 0) as its first argument. args
		// cannot be null in this branch, because a null args leaves tab at -1.
		if (tab != -1)
		{
			if (tab == 2)
			{
				return ConnectManager.Request(BattleReportQuestBattleListRequest.Create(page), dlgt, null);
			}
			if (tab == 3)
			{
				return ConnectManager.Request(BattleReportDailyBattleListRequest.Create(page), dlgt, null);
			}
			if (tab == 4)
			{
				return ConnectManager.Request(BattleReportQuickBattleListRequest.Create(page), dlgt, null);
			}
			if (!args.TryGetValue("flag_view_alliance", out value))
			{
				value = 0;
			}
			int facilityCategory = (int)value;
			return ConnectManager.Request(BattleReportBattleListRequest.Create(facilityCategory, page), dlgt, null);
		}
		else
		{
			// With no tab, the ids are checked in the fixed order daily_id, report_id, battle_id,
			// and the first positive one wins. Example: daily_id 0, report_id 15, battle_id 9
			// sends the report detail for 15. Each positive branch implies args is non-null, since
			// missing ids default to -1.
			if (args == null || !args.TryGetValue("daily_id", out value))
			{
				value = -1;
			}
			int dailyId = (int)value;
			if (args == null || !args.TryGetValue("battle_id", out value))
			{
				value = -1;
			}
			int battleId = (int)value;
			if (args == null || !args.TryGetValue("report_id", out value))
			{
				value = -1;
			}
			int reportId = (int)value;
			if (dailyId > 0)
			{
				if (!args.TryGetValue("daily_page", out value))
				{
					value = 1;
				}
				int dailyPage = (int)value;
				return ConnectManager.Request(BattleReportDailyListRequest.Create(dailyPage, dailyId), dlgt, null);
			}
			if (reportId > 0)
			{
				// The report detail reads the "view_" keys, each defaulting to 0. The int reportId
				// widens to the long id argument.
				if (!args.TryGetValue("view_report_type", out value))
				{
					value = 0;
				}
				int type = (int)value;
				if (!args.TryGetValue("view_report_filter", out value))
				{
					value = 0;
				}
				int filter = (int)value;
				if (!args.TryGetValue("view_battle_id", out value))
				{
					value = 0;
				}
				int viewBattleId = (int)value;
				if (!args.TryGetValue("view_daily_begin_day_id", out value))
				{
					value = 0;
				}
				int dailyBeginDayId = (int)value;
				return ConnectManager.Request(ReportBattleDetailRequest.Create(type, filter, viewBattleId, reportId, dailyBeginDayId, 0), dlgt, null);
			}
			if (battleId > 0)
			{
				if (!args.TryGetValue("type", out value))
				{
					value = 0;
				}
				int type2 = (int)value;
				// page is read again with the same default of 1, replacing the value read at the
				// top.
				if (!args.TryGetValue("page", out value))
				{
					value = 1;
				}
				page = (int)value;
				if (!args.TryGetValue("filter", out value))
				{
					value = 0;
				}
				int filter2 = (int)value;
				return ConnectManager.Request(BattleReportListRequest.Create(battleId, type2, page, filter2), dlgt, null);
			}
			// With no positive id, the first battle list page is sent with category 0.
			return ConnectManager.Request(BattleReportBattleListRequest.Create(0, 1), dlgt, null);
		}
	}

	public static bool RequestSynthesis(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(MixListViewRequest.Create(), dlgt, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public static bool RequestWarehouse(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Item is the default tab, and values outside the three listed tabs also fall back to the
		// item view.
		WarehouseView.Tab tab = WarehouseView.Tab.Item;
		object value;
		if (args != null && args.TryGetValue("tab", out value))
		{
			tab = (WarehouseView.Tab)((int)value);
		}
		switch (tab)
		{
		case WarehouseView.Tab.Item:
			return ConnectManager.Request(InventoryDepotUserItemViewRequest.Create(1, 0), dlgt, null);
		case WarehouseView.Tab.Facility:
			return ConnectManager.Request(InventoryDepotTownTileViewRequest.Create(1, 0), dlgt, null);
		case WarehouseView.Tab.Card:
			return ConnectManager.Request(InventoryDepotCardViewRequest.Create(0), dlgt, null);
		default:
			return ConnectManager.Request(InventoryDepotUserItemViewRequest.Create(1, 0), dlgt, null);
		}
	}

	public static bool RequestPresentbox(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(InventoryPresentBoxWorldViewRequest.Create(0, 0, 1), dlgt, null);
	}

	public static bool RequestGacha(Action<bool> dlgt, Dictionary<string, object> args)
	{
		if (TutorialManager.IsTutorial)
		{
			// During the tutorial a separate tutorial gacha request replaces the normal one.
			return ConnectManager.Request(Tutorial2GachaRequest.Create(), dlgt, null);
		}
		return ConnectManager.Request(GachaRequest.Create(), dlgt, null);
	}

	public static bool RequestCPShop(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(ShopSelectRequest.Create(), dlgt, null);
	}

	public static bool RequestCPBuy(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// This scene sends BirthdateCheckRegistRequest, and its errors go to
		// CPBuyMain.ErrorHandler.
		return ConnectManager.Request(BirthdateCheckRegistRequest.Create(), dlgt, new ServerWebAccessManager.ErrorMessageHandler(CPBuyMain.ErrorHandler));
	}

	// リクエスト
	public static bool RequestAuction(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Sends the same UnitListViewRequest(0, 0, 0) that RequestUnitCompose builds from empty
		// args, with the same error handler.
		return ConnectManager.Request(UnitListViewRequest.Create(0, 0, 0), dlgt, new ServerWebAccessManager.ErrorMessageHandler(BattleFinCheck.ErrMsgHandler));
	}

	public static bool RequestActionTopRoomSelect(Action<bool> dlgt, Dictionary<string, object> args)
	{
		bool isTutorial = TutorialManager.IsTutorial;
		// The tutorial variant takes no arguments; the normal room select passes two fixed zeros.
		if (isTutorial)
		{
			return ConnectManager.Request(Tutorial2ActplayRoomSelectRequest.Create(), dlgt, null);
		}
		return ConnectManager.Request(ActplayRoomSelectRequest.Create(0, 0), dlgt, null);
	}

	public static bool RequestActionTopMissionSelect(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(ActplayMissionSelectRequest.Create(0), dlgt, null);
	}

	public static bool RequestActionResult(Action<bool> dlgt, Dictionary<string, object> args)
	{
		bool isTutorial = TutorialManager.IsTutorial;
		// The tutorial and normal result requests are chosen only by TutorialManager.IsTutorial.
		if (isTutorial)
		{
			return ConnectManager.Request(Tutorial2ActplayResultRequest.Create(), dlgt, null);
		}
		return ConnectManager.Request(ActplayResultRequest.Create(), dlgt, null);
	}

	public static bool RequestActionMsTop(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(ActplayMsDetailsRequest.Create(), dlgt, null);
	}

	public static bool RequestActionMsPurchase(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(ActplayMsPurchaseMenuRequest.Create(), dlgt, null);
	}

	public static bool RequestActionMsSkillConfig(Action<bool> dlgt, Dictionary<string, object> args)
	{
		int msId = 0;
		object value;
		// "ms_id" defaults to 0 when args is null or lacks the key.
		if (args != null && args.TryGetValue("ms_id", out value))
		{
			msId = (int)value;
		}
		return ConnectManager.Request(ActplaySkillSetMenuRequest.Create(msId), dlgt, null);
	}

	public static bool RequestOptionNotification(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Without a saved account this returns false and sends nothing, unlike RequestTitle, which
		// reports success in that case.
		if (!string.IsNullOrEmpty(SaveContext.loginAccount))
		{
			return ConnectManager.Request(OptionGetRequest.Create(SaveContext.loginAccount), dlgt, null);
		}
		return false;
	}

	public static bool RequestOptionUserTakeover(Action<bool> dlgt, Dictionary<string, object> args)
	{
		string account = SaveContext.loginAccount;
		bool result;
		// Same flow as RequestTitle, except errors show a network dialog and go back to the
		// previous scene.
		if (string.IsNullOrEmpty(account))
		{
			ConnectManager.m_Success = true;
			result = true;
		}
		else
		{
			LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, SaveContext.language);
			CommonWorldSelectRequest commonWorldSelectRequest = CommonWorldSelectRequest.Create(info.account, info.secure_id, info.check_code, info.uuid, info.language, info.platform_id, info.store_id);
			result = ConnectManager.Request(commonWorldSelectRequest, dlgt, new ServerWebAccessManager.ErrorMessageHandler(ConnectManager.ErrMsgHandler_BackScene));
		}
		return result;
	}

	public static bool RequestEventPassive(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(EventRaidNpcMenuRequest.Create(), dlgt, null);
	}

	public static bool RequestEventPassiveRaid(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(EventAllianceRaidNpcMenuRequest.Create(), dlgt, null);
	}

	public static bool RequestEventPassiveRanking(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(EventAllianceRaidRankingRequest.Create(), dlgt, null);
	}

	public static bool RequestEventPassiveReport(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// event_id and page default to 0, and page is passed unchanged; the colosseum builders
		// below add 1 instead.
		int eventId = 0;
		int page = 0;
		if (args != null)
		{
			object value;
			if (args.TryGetValue("event_id", out value))
			{
				eventId = (int)value;
			}
			if (args.TryGetValue("page", out value))
			{
				page = (int)value;
			}
		}
		return ConnectManager.Request(EventAllianceRaidReportListRequest.Create(eventId, page), dlgt, null);
	}

	public static bool RequestWarRecords(Action<bool> dlgt, Dictionary<string, object> args)
	{
		int seasonNum = 0;
		object value;
		// When args is null or has no select_season, season 0 is used. A negative
		// select_season sends the season result request tied to the account; 0 or more asks for
		// that profile season.
		if (args != null && args.TryGetValue("select_season", out value))
		{
			seasonNum = (int)value;
		}
		bool result;
		if (seasonNum < 0)
		{
			string account = SaveContext.loginAccount;
			int language = SaveContext.language;
			LoginUtil.LoginInfo info = new LoginUtil.LoginInfo(account, SaveContext.UUID, language);
			string secure_id = info.secure_id;
			string check_code = info.check_code;
			string uuid = info.uuid;
			int platform_id = info.platform_id;
			int store_id = info.store_id;
			// Errors go to ErrMsgHandler_BackScene; the profile season branch passes no handler.
			result = ConnectManager.Request(CommonSeasonResultViewRequest.Create(account, secure_id, check_code, uuid, language, platform_id, store_id), dlgt, new ServerWebAccessManager.ErrorMessageHandler(ConnectManager.ErrMsgHandler_BackScene));
		}
		else
		{
			result = ConnectManager.Request(UserProfileSeasonResultRequest.Create(seasonNum), dlgt, null);
		}
		return result;
	}

	public static bool RequestColosseumPortal(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(EventArenaListRequest.Create(), dlgt, null);
	}

	public static bool RequestColosseumResult(Action<bool> dlgt, Dictionary<string, object> args)
	{
		int eventId = 0;
		// "event_info" and "name" are unboxed as string, so they must hold strings or null.
		string eventInfo = string.Empty;
		string stageName = string.Empty;
		if (args != null)
		{
			object value;
			if (args.TryGetValue("event_id", out value))
			{
				eventId = (int)value;
			}
			if (args.TryGetValue("event_info", out value))
			{
				eventInfo = (string)value;
			}
			if (args.TryGetValue("name", out value))
			{
				stageName = (string)value;
			}
		}
		// Wraps dlgt. The success callback stores m_Response before calling this wrapper, so blank
		// server fields can be filled from args: event_id 0, an empty event_info or an empty name
		// get the argument values. After a failure Response<T> is null and only dlgt(false) runs.
		return ConnectManager.Request(EventArenaLastSortieResultRequest.Create(eventId), delegate(bool result)
		{
			EventArenaLastSortieResultResponse eventArenaLastSortieResultResponse = ConnectManager.Response<EventArenaLastSortieResultResponse>();
			if (eventArenaLastSortieResultResponse != null)
			{
				if (eventArenaLastSortieResultResponse.event_id == 0)
				{
					eventArenaLastSortieResultResponse.event_id = eventId;
				}
				if (string.IsNullOrEmpty(eventArenaLastSortieResultResponse.event_info))
				{
					eventArenaLastSortieResultResponse.event_info = eventInfo;
				}
				if (string.IsNullOrEmpty(eventArenaLastSortieResultResponse.name))
				{
					eventArenaLastSortieResultResponse.name = stageName;
				}
			}
			if (dlgt != null)
			{
				dlgt(result);
			}
		}, null);
	}

	// リクエスト
	public static bool RequestColosseumReport(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// page is zero-based here; the request gets page + 1. Example: page 0 → 1, page 2 → 3.
		int page = 0;
		int eventId = 0;
		ColosseumReportController.TabType tabType = ColosseumReportController.TabType.Duel;
		if (args != null)
		{
			object value;
			if (args.TryGetValue("event_id", out value))
			{
				eventId = (int)value;
			}
			if (args.TryGetValue("page", out value))
			{
				page = (int)value;
			}
			if (args.TryGetValue("report_type", out value))
			{
				tabType = (ColosseumReportController.TabType)((int)value);
			}
		}
		// The Exam tab sends the practice arena report list, which takes no event id. Duel, the
		// default, and any other tab send the event arena list.
		if (tabType == ColosseumReportController.TabType.Exam)
		{
			return ConnectManager.Request(PracticeArenaReportListRequest.Create(page + 1), dlgt, null);
		}
		return ConnectManager.Request(EventArenaReportListRequest.Create(eventId, page + 1), dlgt, null);
	}

	// リクエスト
	public static bool RequestColosseumRanking(Action<bool> dlgt, Dictionary<string, object> args)
	{
		int eventId = 0;
		int page = 0;
		if (args != null)
		{
			object value;
			if (args.TryGetValue("event_id", out value))
			{
				eventId = (int)value;
			}
			if (args.TryGetValue("page", out value))
			{
				page = (int)value;
			}
		}
		// The page is shifted by one as in RequestColosseumReport, and an event_id of 0 in the
		// response is replaced by the argument before dlgt runs.
		return ConnectManager.Request(EventArenaRankingViewRequest.Create(eventId, page + 1, 0, 1, 0, 0, 0, string.Empty), delegate(bool result)
		{
			EventArenaRankingViewResponse eventArenaRankingViewResponse = ConnectManager.Response<EventArenaRankingViewResponse>();
			if (eventArenaRankingViewResponse != null && eventArenaRankingViewResponse.event_id == 0)
			{
				eventArenaRankingViewResponse.event_id = eventId;
			}
			if (dlgt != null)
			{
				dlgt(result);
			}
		}, null);
	}

	public static bool RequestBattleQuick(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(BattleQuickRoomListRequest.Create(), dlgt, null);
	}

	public static bool RequestBattleQuickVs(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(BattleQuickBeginRequest.Create(), dlgt, null);
	}

	public static bool RequestExchange(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(MarketListViewRequest.Create(), dlgt, null);
	}

	public static bool RequestCollection(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(UserProfileCardAlbumRequest.Create(0), dlgt, null);
	}

	public static bool RequestColosseumExam(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// Land sends 0 and Base sends 1. Exam, the default, and any other value send 2.
		ColosseumExamSelectController.ExamType type = ColosseumExamSelectController.ExamType.Exam;
		object value;
		if (args != null && args.TryGetValue("tab_type", out value))
		{
			type = (ColosseumExamSelectController.ExamType)((int)value);
		}
		switch (type)
		{
		case ColosseumExamSelectController.ExamType.Land:
			return ConnectManager.Request(PracticeArenaListRequest.Create(0), dlgt, null);
		case ColosseumExamSelectController.ExamType.Base:
			return ConnectManager.Request(PracticeArenaListRequest.Create(1), dlgt, null);
		default:
			return ConnectManager.Request(PracticeArenaListRequest.Create(2), dlgt, null);
		}
	}

	public static bool RequestColosseumTop(Action<bool> dlgt, Dictionary<string, object> args)
	{
		return ConnectManager.Request(ArenaSelectRequest.Create(), dlgt, null);
	}

	public static bool RequestHistory(Action<bool> dlgt, Dictionary<string, object> args)
	{
		// The history is the player's own unless "user_id" names another user.
		int targetUserId = PlayerContext.userID;
		object value;
		if (args != null && args.TryGetValue("user_id", out value) && args.TryGetValue("user_id", out value))
		{
			targetUserId = (int)value;
		}
		return ConnectManager.Request(TownVisitHistoryViewRequest.Create(targetUserId, 0), dlgt, null);
	}

	// OnSingletonAwake
	protected override void OnSingletonAwake()
	{
	}

	// OnSingletonDestroy
	protected override void OnSingletonDestroy()
	{
	}

	// リクエスト
	private static bool Request(ServerWebRequestFunctions req, Action<bool> dlgt, ServerWebAccessManager.ErrorMessageHandler errmsgHandler = null)
	{
		// The flags and the response are reset before sending, so pollers never see the previous
		// request's outcome while this one is in flight.
		ConnectManager.m_Success = false;
		ConnectManager.m_FaitalError = false;
		ConnectManager.m_Response = null;
		// The response is stored and dlgt(true) called only when response data exists and reports
		// IsSuccess(). Otherwise the flags stay false and dlgt is not called; in both cases
		// m_Request is cleared. m_Response is set before dlgt, so callbacks can read it through
		// Response<T>.
		ServerResponseDelegate respSuccess = delegate(SERVER_TYPE serverType)
		{
			ServerWebResponse responseData = ServerWebAccessManager.Instance(serverType).GetResponseData();
			if (responseData != null && responseData.IsSuccess())
			{
				ConnectManager.m_Success = true;
				ConnectManager.m_Response = responseData;
				if (dlgt != null)
				{
					dlgt(true);
				}
			}
			ConnectManager.m_Request = null;
		};
		// The result of GetResponseData is discarded. The fatal flag is copied from the access
		// manager before dlgt(false) runs, so a callback can already read IsFatalError.
		ServerResponseDelegate respFailure = delegate(SERVER_TYPE serverType)
		{
			ServerWebAccessManager serverWebAccessManager = ServerWebAccessManager.Instance(serverType);
			serverWebAccessManager.GetResponseData();
			ConnectManager.m_Success = false;
			ConnectManager.m_FaitalError = serverWebAccessManager.FatalError;
			ConnectManager.m_Response = null;
			if (dlgt != null)
			{
				dlgt(false);
			}
			ConnectManager.m_Request = null;
		};
		// The handle is kept for Abort. True is returned whatever the facade does, so true from
		// the public builders means a send was attempted, not that it succeeded.
		ConnectManager.m_Request = ServerWebRequestFacade.Request(respSuccess, respFailure, req, errmsgHandler, null);
		return true;
	}

	private static bool ErrMsgHandler_BackScene(ServerWebResponse resp)
	{
		// Shows a network exception dialog carrying the response's exception, with
		// SceneManager.BackScene as its action. It returns true, like the always-true handlers
		// above.
		NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBERRHANDLER_CONNMGR, resp.exception, new Action(SceneManager.BackScene), null);
		return true;
	}
}
