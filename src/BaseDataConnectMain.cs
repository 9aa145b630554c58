/*
 * Fetches the base data tables from the server and stores them in the static DataContext.
 * OnSingletonAwake puts Connect into m_Proc, which Update steps every frame. Connect waits for
 * GetUrlMain and sends GetBaseDataRequest. CallbackBaseData then either copies the response into
 * DataContext and sets IsCompleted, or keeps the failed response and schedules Error. Error shows
 * a network dialog; closing it either calls SceneManager.ReDownload or schedules Connect again.
 */
using System;
using UnityEngine;

public class BaseDataConnectMain : SingletonBase<BaseDataConnectMain>
{
	private ConnectBase m_Connector = new ConnectBase();

	private bool m_Completed;

	/// <summary>
	/// The failed response kept for Error to read; cleared before each new request.
	/// </summary>
	private ServerWebResponse m_Response;

	/// <summary>
	/// Stepped every frame by Update. Awake sets FuncExec to Connect, and later steps are chosen by
	/// assigning Func to Connect, Error or null.
	/// </summary>
	private Procedure m_Proc = new Procedure();

	public bool IsCompleted
	{
		get
		{
			return this.m_Completed;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.m_Proc.Execute();
	}

	protected override void OnSingletonAwake()
	{
		this.m_Proc.FuncExec = new Action(this.Connect);
	}

	/// <summary>
	/// Aborts a request still in flight before dropping the connector and the stored response.
	/// </summary>
	protected override void OnSingletonDestroy()
	{
		this.m_Proc = null;
		if (this.m_Connector != null && this.m_Connector.IsConnecting)
		{
			this.m_Connector.Abort();
		}
		this.m_Connector = null;
		this.m_Response = null;
	}

	/// <summary>
	/// On success, every table is copied before m_Completed is set, so a caller polling IsCompleted
	/// sees DataContext fully filled. On failure, the response is stored and Error becomes the next
	/// step.
	/// </summary>
	private void CallbackBaseData(bool success, ServerWebResponse response)
	{
		if (success)
		{
			GetBaseDataResponse getBaseDataResponse = response as GetBaseDataResponse;
			DataContext.svDataVer = getBaseDataResponse.sv_data_ver;
			DataContext.clDataVer = getBaseDataResponse.cl_data_ver;
			DataContext.unlockInfo = getBaseDataResponse.unlock_info;
			DataContext.SetBattleShipBaseData(getBaseDataResponse.commander);
			DataContext.SetSupporterBaseData(getBaseDataResponse.supporter);
			DataContext.SupporterExpBaseData = getBaseDataResponse.supporter_exp;
			DataContext.SetSupporterSkillBaseData(getBaseDataResponse.supporter_skill);
			DataContext.SetMobileSuitBaseData(getBaseDataResponse.monster);
			DataContext.SetMobileSuitSkillBaseData(getBaseDataResponse.monster_skill);
			DataContext.SetPilotBaseData(getBaseDataResponse.pilot);
			DataContext.SetPilotAbilityBaseData(getBaseDataResponse.pilot_ability);
			DataContext.SetNationBaseData(getBaseDataResponse.nation);
			DataContext.SetNationFaceBaseData(getBaseDataResponse.nation_face);
			DataContext.SetRaceBaseData(getBaseDataResponse.race);
			DataContext.colonyBuilding = getBaseDataResponse.town_tile;
			DataContext.colonyObstacle = getBaseDataResponse.town_obstacle;
			DataContext.colonyRebuild = getBaseDataResponse.town_rebuild;
			DataContext.colonyBuildNum = getBaseDataResponse.town_tile_build_max;
			DataContext.productGrade = getBaseDataResponse.product_grade;
			DataContext.comboBonus = getBaseDataResponse.product_combo_level;
			DataContext.SetSupplyCampLevelData(getBaseDataResponse.supplycamp_level);
			DataContext.consumeItem = getBaseDataResponse.consume_item;
			DataContext.SkillGrowBaseData = getBaseDataResponse.skill_mixgrow_needexp;
			DataContext.SkillGrowMaterialBaseData = getBaseDataResponse.skill_mixgrow_material;
			DataContext.SkillLearnRateBaseData = getBaseDataResponse.skill_mixlearn_rate;
			DataContext.SkillGrowRarityBaseData = getBaseDataResponse.skill_mixgrow_rarity_bonus;
			DataContext.SetPlayerIconBaseData(getBaseDataResponse.player_icon);
			DataContext.SetFavoriteTitleBaseData(getBaseDataResponse.favorite_title);
			DataContext.SetFavoriteCharaTitleBaseData(getBaseDataResponse.favorite_chara_title);
			DataContext.SetFavoriteCharaBaseData(getBaseDataResponse.favorite_chara);
			DataContext.NavigationCharaBaseData = getBaseDataResponse.navigation_chara;
			DataContext.SetFieldDetailBaseData(getBaseDataResponse.field_detail_info);
			DataContext.SetGroundViewBaseData(getBaseDataResponse.ground_info);
			DataContext.SetNPCUnitBaseData(getBaseDataResponse.monster_npc_unit_info);
			DataContext.SetCpShopItemBaseData(getBaseDataResponse.shopitem);
			DataContext.SetQuestTreeMapInfo(getBaseDataResponse.quest_tree_cell, getBaseDataResponse.quest_map_stage, getBaseDataResponse.quest_tree_arrow);
			DataContext.SetFriendPointBonusData(getBaseDataResponse.friend_point_bonus);
			DataContext.SetOptionBaseData(getBaseDataResponse.option_setting);
			DataContext.awardArray = getBaseDataResponse.award_base;
			DataContext.SetActMsExpBaseData(getBaseDataResponse.act_ms_exp);
			DataContext.SetGachaViewTypeBaseData(getBaseDataResponse.ticket_info);
			DataContext.helpUrlList = getBaseDataResponse.help_button_info;
			this.m_Completed = true;
		}
		else
		{
			this.m_Response = response;
			this.m_Proc.Func = new Action(this.Error);
		}
	}

	private void Connect()
	{
		// While a GetUrlMain instance exists and is not done, returns without sending or changing
		// m_Proc; with no GetUrlMain instance, it sends at once.
		if (SingletonBase<GetUrlMain>.Instance != null && !SingletonBase<GetUrlMain>.Instance.isDone)
		{
			return;
		}
		// Only the language and platform_id of this LoginInfo reach the request; it is built from
		// the saved UUID and language with an empty first argument.
		LoginUtil.LoginInfo loginInfo = new LoginUtil.LoginInfo(string.Empty, SaveContext.UUID, SaveContext.language);
		this.m_Response = null;
		// A failed request reaches CallbackBaseData with success false; both error handlers passed
		// here return true for any response.
		this.m_Connector.Request(GetBaseDataRequest.Create(loginInfo.language, loginInfo.platform_id), new Action<bool, ServerWebResponse>(this.CallbackBaseData), false, new ServerWebAccessManager.ErrorMessageHandler(this.ErrorHandlerGetUrl), new ServerWebAccessManager.ErrorMessageHandler(this.FatalErrorHandlerGetUrl));
		// Func is cleared once the request is sent; only CallbackBaseData or a retry dialog sets
		// it again.
		this.m_Proc.Func = null;
	}

	private void Error()
	{
		// On the logo scene, no dialog is shown and Func is left as it is.
		if (SceneManager.IsCurrentScene("logo"))
		{
			return;
		}
		if (this.m_Response != null)
		{
			// Codes -4 and -7 pick the maintenance and data-update dialogs, whose close calls
			// SceneManager.ReDownload. Code -2 and every other code pick the fatal or normal
			// dialog, whose close schedules Connect again.
			if (this.m_Response.res_code == -4)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_MAINTENANCE, this.m_Response.exception, delegate
				{
					SceneManager.ReDownload();
				}, null);
			}
			else if (this.m_Response.res_code == -7)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_DATAUPDATE, this.m_Response.exception, delegate
				{
					SceneManager.ReDownload();
				}, null);
			}
			else if (this.m_Response.res_code == -2)
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_FATAL, this.m_Response.exception, delegate
				{
					this.m_Proc.Func = new Action(this.Connect);
				}, null);
			}
			else
			{
				NetworkExceptionDialog.Request(NetworkExceptionDialog.CALLER_ID.WEBACCESS_NORMAL, this.m_Response.exception, delegate
				{
					this.m_Proc.Func = new Action(this.Connect);
				}, null);
			}
		}
		// Cleared after the dialog is requested so Error is not scheduled again; a null m_Response
		// reaches here without showing any dialog.
		this.m_Proc.Func = null;
	}

	private bool ErrorHandlerGetUrl(ServerWebResponse response)
	{
		return true;
	}

	private bool FatalErrorHandlerGetUrl(ServerWebResponse response)
	{
		return true;
	}
}
