/*
 * Fetches GetBaseData.do with lang and platform as decimal form fields from
 * NetworkContext.commonURL, and parses the reply into a GetBaseDataResponse that holds two version
 * strings and a long list of typed arrays. Create stores the two ints, but the form reads them
 * only when RequestFactory runs, so changing the public fields in between changes what is sent.
 * RequestFactory passes commonURL to RequestFactory_Common, which marks the request with
 * sessionExist false and ServerType SIM. ResponseFactory hands back an empty response whose
 * ParseResponse steps ServerResponseParseHelper.ParseClass_GetBaseDataResponse and catches any
 * exception into SetException.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetBaseDataRequest : ServerWebRequestFunctions
{

	public int lang;

	public int platform;

	private GetBaseDataRequest(int lang, int platform)
  {
    ReqFactoryDelegate = new ServerWebRequestFunctions.ServerWebRequestFactoryDelegate(RequestFactory);
    RespFactoryDelegate = new ServerWebRequestFunctions.ServerResponseFactoryDelegate(ResponseFactory);

		this.lang = lang;

		this.platform = platform;
	}

  public static GetBaseDataRequest Create( int lang, int platform)
    {
	  return new GetBaseDataRequest(lang, platform);
	}

  public ServerWebRequest RequestFactory_Common( ServerResponseDelegate rspDelegate, ServerResponseDelegate rspErrDelegate, ServerWebAccessManager.ErrorMessageHandler errmsgHandler, ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal, ServerWebRequestFunctions funcs, string stBaseURL )
  {
    string url = stBaseURL  + "GetBaseData.do";
    WWWForm wwwForm = new WWWForm();		

	// Sent as plain decimal text: lang 2 and platform 1 give the fields "2" and "1"; no range
	// check is made, so a negative value goes out with its minus sign.
	wwwForm.AddField("lang",lang.ToString());		

	wwwForm.AddField("platform",platform.ToString());		

    ServerWebRequest request = new ServerWebRequest(url, wwwForm, rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, "GetBaseData", funcs);

    // False here, as for CommonGetUrl; the shop, arena and skit requests set it to true.
    request.sessionExist = false;

    request.ServerType = SERVER_TYPE.SIM;


		return request;
  }

  public ServerWebRequest RequestFactory(
    ServerResponseDelegate rspDelegate,
    ServerResponseDelegate rspErrDelegate,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandler,
    ServerWebAccessManager.ErrorMessageHandler errmsgHandlerFatal,
    ServerWebRequestFunctions funcs
    )
  {
    // The shop and arena requests use baseURL, but this one uses commonURL, so the two may resolve
    // to different bases.
    return this.RequestFactory_Common(rspDelegate, rspErrDelegate, errmsgHandler, errmsgHandlerFatal, funcs, NetworkContext.commonURL);
  }

  public static ServerWebResponse ResponseFactory()
  {
    return new GetBaseDataResponse();
  }
}


public class GetBaseDataResponse : ServerWebResponse
{

	/// <summary>
	/// Only the two version fields start as empty strings; every array field below starts as null.
	/// </summary>
	public string sv_data_ver;

	public string cl_data_ver;

	public SSvSimLevelUnlockBaseData[] unlock_info;

	/// <summary>
	/// Field names and element types do not always match: commander holds SSvBattleShipBaseData and
	/// monster holds SSvMobileSuitBaseData, so search by both when tracing where this data is used.
	/// </summary>
	public SSvBattleShipBaseData[] commander;

	public SSvSupporterBaseData[] supporter;

	public SSvSupporterExpBase[] supporter_exp;

	public SSvSupporterSkillBaseData[] supporter_skill;

	public SSvMobileSuitBaseData[] monster;

	public SSvMobileSuitSkillBaseData[] monster_skill;

	public SSvPilotBaseData[] pilot;

	public SSvPilotAbilityBaseData[] pilot_ability;

	public SSvNationBaseData[] nation;

	public SSvNationFaceBaseData[] nation_face;

	public SSvRaceBaseData[] race;

	public SSvTownTileBaseData[] town_tile;

	public SSvTownObstacleBaseData[] town_obstacle;

	public SSvTownRebuildBaseData[] town_rebuild;

	public SSvTownTileBuildNumBaseData[] town_tile_build_max;

	public SSvProductGradeBaseData[] product_grade;

	/// <summary>
	/// Another name that differs from its type: product_combo_level holds
	/// SSvComboBonusRankBaseData, and town_tile_build_max above holds SSvTownTileBuildNumBaseData.
	/// </summary>
	public SSvComboBonusRankBaseData[] product_combo_level;

	public SSvConsumeItemBaseData[] consume_item;

	public SSvSkillGrowBaseData[] skill_mixgrow_needexp;

	public SSvSkillGrowMaterialBaseData[] skill_mixgrow_material;

	public SSvSkillGrowValueBaseData[] skill_mixgrow_rarity_bonus;

	public SSvSkillLearnRateBaseData[] skill_mixlearn_rate;

	public SSvSupplyCampLevelBaseData[] supplycamp_level;

	public SSvPlayerIconBaseData[] player_icon;

	public SSvFavoriteTitleBaseData[] favorite_title;

	public SSvFavoriteCharaTitleBaseData[] favorite_chara_title;

	public SSvFavoriteCharaBaseData[] favorite_chara;

	public SSvNavigationCharaBaseData[] navigation_chara;

	public SSvFieldDetailBaseData[] field_detail_info;

	public SSvGroundViewBaseData[] ground_info;

	public SSvNPCUnitBaseData[] monster_npc_unit_info;

	public SSvCpShopItemBaseData[] shopitem;

	/// <summary>
	/// quest_tree_arrow holds SSvQuestCellConnection and quest_tree_cell holds SSvQuestTreeMapTab,
	/// again named differently from their types.
	/// </summary>
	public SSvQuestCellConnection[] quest_tree_arrow;

	public SSvQuestTreeMapTab[] quest_tree_cell;

	public SSvQuestStageDetailsByTab[] quest_map_stage;

	public SSvAwardBaseData[] award_base;

	public SSvFriendPointBonus[] friend_point_bonus;

	public SSvOptionBaseData[] option_setting;

	public SSvActMsExpData[] act_ms_exp;

	public SSvGachaViewType[] ticket_info;

	public SSvHelpUrl[] help_button_info;



	public GetBaseDataResponse()
	{
		this.sv_data_ver = string.Empty;

		this.cl_data_ver = string.Empty;

		// Null rather than empty arrays, so a reader must test for null before using Length or
		// indexing any table that parsing has not filled.
		this.unlock_info = null;

		this.commander = null;

		this.supporter = null;

		this.supporter_exp = null;

		this.supporter_skill = null;

		this.monster = null;

		this.monster_skill = null;

		this.pilot = null;

		this.pilot_ability = null;

		this.nation = null;

		this.nation_face = null;

		this.race = null;

		this.town_tile = null;

		this.town_obstacle = null;

		this.town_rebuild = null;

		this.town_tile_build_max = null;

		this.product_grade = null;

		this.product_combo_level = null;

		this.consume_item = null;

		this.skill_mixgrow_needexp = null;

		this.skill_mixgrow_material = null;

		this.skill_mixgrow_rarity_bonus = null;

		this.skill_mixlearn_rate = null;

		this.supplycamp_level = null;

		this.player_icon = null;

		this.favorite_title = null;

		this.favorite_chara_title = null;

		this.favorite_chara = null;

		this.navigation_chara = null;

		this.field_detail_info = null;

		this.ground_info = null;

		this.monster_npc_unit_info = null;

		this.shopitem = null;

		this.quest_tree_arrow = null;

		this.quest_tree_cell = null;

		this.quest_map_stage = null;

		this.award_base = null;

		this.friend_point_bonus = null;

		this.option_setting = null;

		this.act_ms_exp = null;

		this.ticket_info = null;

		this.help_button_info = null;



		// Matches the name passed to ServerWebRequest in GetBaseDataRequest.
		__type = "GetBaseData";

	}



	public override IEnumerator ParseResponse(Dictionary<string, object> dictionary)
	{
		IEnumerator routine = ServerResponseParseHelper.ParseClass_GetBaseDataResponse(dictionary, this);

		while( true )
		{
			bool result;
			try
			{
				// C# forbids yield return inside a try with a catch, so only MoveNext is guarded;
				// a throw is stored through SetException and ends the loop, after which yield
				// break finishes the enumeration.
				result = routine.MoveNext();
			}
			catch( Exception e )
			{
				this.SetException(e);
				break;
			}


			if( !result )	break;


			yield return routine;
		}

		yield break;
	}
}
