/*
 * Maps each Path enum value to a texture directory under the Assets/Application/Textures/ root by
 * using the value as an index into the PATH array. GetPath is the only lookup; it guards against
 * out-of-range values and joins the root with the matching relative directory.
 */
using System;
using UnityEngine;

/// <summary>
/// テクスチャのユーティリティ.
/// </summary>
public class TextureUtil
{
	///<summary>
	/// テクスチャフルパス.
	///</summary>
	private const string ASSETS_PATH = "Assets/Application/Textures/";

	///<summary>
	/// テクスチャディレクトリ一覧.
	///</summary>
	private static readonly string[] PATH =
	{
		"Action/Bg/",
		"Action/Map/Detail/",
		"Action/Map/Mission/",
		"Action/Map/Result/",
		"Action/Map/Room/",
		"Action/MS/L/",
		"Action/MS/S/",
		"Action/Order/",
		"Action/Chara/",
		"Charas/OP/",

		"WarSelect/Area/",
		"WarSelect/AreaImage/",
		"WarSelect/AreaResult/",
		"WarSelect/AreaBanner/",
		"WarSelect/EventBanner/",
		"WarSelect/RewardBanner/",
		"WarSelect/Rule/",

		"BattleScene/MS/",
		"BattleScene/PL/",
		"BattleScene/SP/",

		"Battleship/",

		"Cards/L/SP/",
		"Cards/L/MS/",
		"Cards/L/PL/",
		"Cards/M/SP/",
		"Cards/M/MS/",
		"Cards/M/PL/",
		"Cards/S/SP/",
		"Cards/S/MS/",
		"Cards/S/PL/",

		"Charas/FC/",
		"Charas/FCS/",
		"Fieldmap/PL/",

		"Fieldmap/Nations/",
		"Nations/TM/",
		"Nations/IC/",
		
		"Nations/L/",
		"Nations/NF/",
		"Nations/FC/",
		"Nations/MS/",
		"Nations/SUB/",
		
		"Charas/BU/",
		"Charas/IC/",
		"Quest/Bg/",

		"TitleLogo/",
		"Homebase/",
		
		"Skit/",
		"Menu/",
		"Shop/",
		"Event/Ace/",
		"Event/Passive/",
		"LoginBonus/",
		"Epilogue/",
		"Colosseum/Banner/",
		"Item/",
		"Gasha/L/",
		"Gasha/Highlight/",
		"CPBanner/",
	};

	/// <summary>
	/// テクスチャのディレクトリ種別.
	/// </summary>
	public enum Path
	{
		/// <summary>
		/// NONE is -1 so that ACTION_BG is 0, and each following member's value is its index into
		/// PATH, so the two lists must keep the same order and length. The mapping goes by
		/// position, not by name: for example, BATTLE_MS is 17 and PATH[17] is BattleScene/MS/.
		/// </summary>
		NONE = -1,
		ACTION_BG,
		ACTION_MAP_DETAIL,
		ACTION_MAP_MISSION,
		ACTION_MAP_RESULT,
		ACTION_MAP_ROOM,
		ACTION_MS_L,
		ACTION_MS_S,
		ACTION_ORDER_RANK,
		ACTION_CHARA,
		ACTION_OP,
		WAR_AREA,
		WAR_AREA_IMAGE,
		WAR_AREA_RESULT,
		WAR_BANNER,
		WAR_EVENT_BANNER,
		REWARD_BANNER,
		WAR_RULE,
		BATTLE_MS,
		BATTLE_PL,
		BATTLE_SP,
		BATTLESHIP,
        CARD_L_SP,
        CARD_L_MS,
        CARD_L_PL,
        CARD_M_SP,
		CARD_M_MS,
		CARD_M_PL,
		CARD_S_SP,
		CARD_S_MS,
		CARD_S_PL,
		CHARA_FC,
		CHARA_FCS,
		FIELD_NPC,
		FIELD_NATION,
		TEAM_ICON,
		NATION_ICON,
		NATION_L_ICON,
		NATION_NF_ICON,
		NATION_FACE,
		NATION_MS,
		NATION_SUB,
		OPERATOR_ID,
		PLAYER_ICON,
		QUEST_BG,
		TITLE_LOGO,
		HOME_BASE,
		SKIT,
		MENU,
		SHOP,
		EVENT_ACE,
		EVENT_PASSIVE,
		LOGINBONUS,
		EPILOGUE,
		COLOSSEUM_BANNER,
		EXCHANGE,
		GASHA_L,
		GASHA_HL,
		CP_BANNER,
		/// <summary>
		/// MAX is 58, the number of entries in PATH, and serves as the exclusive upper bound in
		/// GetPath.
		/// </summary>
		MAX,
	}

	/**
	 * コンストラクタ
	 */
	public TextureUtil()
	{
	}

	/// <summary>
	/// テクスチャのディレクトリパスを取得する .
	/// </summary>
	/// <returns>ディレクトリパス.</returns>
	public static string GetPath(Path path)
	{
		// Rejects NONE, MAX and any integer cast outside 0..57, returning an empty string rather
		// than indexing past PATH.
		if (path <= Path.NONE || Path.MAX <= path) {
			return string.Empty;
		}

		return ASSETS_PATH + PATH [(int)path];
	}
}
