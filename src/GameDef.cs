/*
 * Gathers the program's shared integer codes into one class of public constants: result codes,
 * enumeration-style groups for prizes, skills, battles, quests, gacha, the town and the tutorial,
 * and numeric limits such as lengths, capacities and level ranges. The class has no methods,
 * fields or state; callers compare stored or received ints against these names instead of writing
 * bare numbers. Most groups number their members from 0 or 1 in declaration order, and many end
 * with a _NUM or _MAX member that counts the run, for sizing arrays and bounding loops. Because
 * every member is a C# const, the compiler copies each value into whatever code reads it, so a
 * changed number only takes effect in an assembly once that assembly is rebuilt. Several groups
 * are defined as another group shifted by a fixed amount, and comments below give those offsets so
 * a renumbering in one group can be carried into the others.
 */
using UnityEngine;

/// <summary>
/// Only const members are declared, so the class is never needed as an instance; every value is
/// reached as GameDef.NAME, and a new value belongs next to the group it extends so the run stays
/// contiguous.
/// </summary>
public class GameDef
{
	/// <summary>
	/// Success is 0, the listed failures are negative (-1, -2, -4, -7) and the other codes are
	/// positive, so a sign test alone separates these failures from success and from the positive
	/// informational or error codes. The numbers have gaps, so compare against the named members
	/// rather than treating the codes as a dense range.
	/// </summary>
	public const int RES_CODE_SUCCESS = 0;
	public const int RES_CODE_ERROR = -1;
	public const int RES_CODE_FATAL_ERROR = -2;
	public const int RES_CODE_MAINTENANCE = -4;
	public const int RES_CODE_DATA_VERSION_UPDATE = -7;
	/// <summary>
	/// RES_CODE_INFO_JOIN_BATTLE_FIN is positive like the error codes that follow it, so a check
	/// such as code &gt; 0 does not by itself separate this informational result from a failure.
	/// </summary>
	public const int RES_CODE_INFO_JOIN_BATTLE_FIN = 1;
	/// <summary>
	/// Read as an inclusive pair, START 190 and END 199 cover ten chat codes; a test code &gt;=
	/// START &amp;&amp; code &lt;= END keeps the UUID codes from 205 and the purchase code 301
	/// outside the chat range.
	/// </summary>
	public const int RES_CODE_CATEGORY_CHAT_START = 190;	// ◆チャット用のコード開始
	public const int RES_CODE_CATEGORY_CHAT_END = 199;	// ◆チャット用のコード終了
	public const int RES_CODE_UUID_CHECK_FAILURE = 205;	// ◆UUIDチェック失敗
	public const int RES_CODE_UUID_ALREADY_REGISTERED = 207;	// ◆UUID既に使用済み
	public const int RES_CODE_IAP_VERIFY_FAILURE = 301;	// ◆アイテム検証失敗
	/// <summary>
	/// At 10104 this code sits far above every other RES_CODE, so range tests built around the 190
	/// to 301 values never include it.
	/// </summary>
	public const int RES_CODE_LESS_CP = 10104;	// ◆CP不足
	/// <summary>
	/// Despite its RES_CODE prefix this member is the limit count its own comment gives, with value
	/// 3; it is not one of the server result codes compared above, even though no other RES_CODE
	/// here uses 3.
	/// </summary>
	public const int RES_CODE_BATTLE_LIMIT_FOR_TRAFFIC_TO_TOWN = 3;	// ◆連続挑戦制限数
	/// <summary>
	/// LANGUAGE_MAX counts the two languages, so an array of per-language strings has length 2 and
	/// a valid language value satisfies 0 &lt;= lang &lt; LANGUAGE_MAX; adding a language means a
	/// new value 2 and raising LANGUAGE_MAX to 3.
	/// </summary>
	public const int LANGUAGE_JA = 0;
	public const int LANGUAGE_EN = 1;
	public const int LANGUAGE_MAX = 2;
	/// <summary>
	/// PLATFORM_NONE and STORE_NONE are both 0, so an int left at its default reads as no platform
	/// and no store.
	/// </summary>
	public const int PLATFORM_NONE = 0;
	public const int PLATFORM_IOS = 1;
	public const int PLATFORM_ANDROID = 2;
	public const int STORE_NONE = 0;
	/// <summary>
	/// STORE_APP_STORE and STORE_GOOGLE_PLAY reuse the numbers 1 and 2 of PLATFORM_IOS and
	/// PLATFORM_ANDROID, while STORE_T_STORE 3 and STORE_QI360 4 have no platform member with the
	/// same number, so a store value cannot in every case be read back as a platform value.
	/// </summary>
	public const int STORE_APP_STORE = 1;
	public const int STORE_GOOGLE_PLAY = 2;
	public const int STORE_T_STORE = 3;
	public const int STORE_QI360 = 4;
	/// <summary>
	/// Taken as an inclusive range, a transfer password of 8 or 16 characters passes and 7 or 17
	/// fails; keep MIN not greater than MAX when changing either bound, or no length can pass.
	/// </summary>
	public const int TRANSFER_PASSWORD_LENGTH_MIN = 8;
	public const int TRANSFER_PASSWORD_LENGTH_MAX = 16;
	/// <summary>
	/// STARTSEQ values run 0 to 9 without gaps; NONE is 0, so a start-sequence field that was never
	/// assigned reads as NONE.
	/// </summary>
	public const int STARTSEQ_NONE = 0;
	public const int STARTSEQ_DUMMY_WORLD_VISUAL = 1;
	public const int STARTSEQ_DUMMY_JOB_SELECT = 2;
	public const int STARTSEQ_DUMMY_AREA_SELECT = 3;
	public const int STARTSEQ_DUMMY_ACTPLAY_START = 4;
	public const int STARTSEQ_DUMMY_CASTLE_VISUAL = 5;
	public const int STARTSEQ_TUTORIAL = 6;
	public const int STARTSEQ_DUMMY_FREE_PLAY = 7;
	public const int STARTSEQ_DUMMY_INFORMATION = 8;
	public const int STARTSEQ_WARNING = 9;
	/// <summary>
	/// Rarities run C 0 through SR 4, and RARITY_MAX 5 is the count rather than a rarity, so
	/// per-rarity arrays have length 5 and RARITY_SR indexes their last slot. The
	/// MONSTER_SKILL_NUM_C through _SR members further down follow the same order.
	/// </summary>
	public const int RARITY_C = 0;
	public const int RARITY_UC = 1;
	public const int RARITY_R = 2;
	public const int RARITY_HR = 3;
	public const int RARITY_SR = 4;
	public const int RARITY_MAX = 5;
	/// <summary>
	/// Prize types are sparse, mostly spaced by hundreds with gaps, so they cannot index an array
	/// directly; look them up with a switch or a map, and give a new type a number no existing
	/// member uses.
	/// </summary>
	public const int PRIZE_TYPE_NONE = 0;
	public const int PRIZE_TYPE_MONSTER = 100;
	public const int PRIZE_TYPE_TICKET = 300;
	public const int PRIZE_TYPE_MATERIAL = 400;
	public const int PRIZE_TYPE_TOWN_TILE = 500;
	public const int PRIZE_TYPE_DP = 600;
	public const int PRIZE_TYPE_CP = 700;
	public const int PRIZE_TYPE_ACTPLAY = 800;
	public const int PRIZE_TYPE_CONSUME_ITEM = 900;
	public const int PRIZE_TYPE_CP_HOTEN = 1100;
	public const int PRIZE_TYPE_DP_HOTEN = 1200;
	public const int PRIZE_TYPE_COMMANDER = 1700;
	public const int PRIZE_TYPE_SUPPORTER = 1800;
	public const int PRIZE_TYPE_PILOT = 1900;
	public const int PRIZE_TYPE_QUEST_FLAG = 2000;
	public const int PRIZE_TYPE_SIM_EXP = 2200;
	public const int PRIZE_TYPE_REIGN = 2300;
	public const int PRIZE_TYPE_MAX_REIGN_UP = 2400;
	public const int PRIZE_TYPE_MONSTER_DATA = 2500;
	public const int PRIZE_TYPE_PILOT_DATA = 2600;
	public const int PRIZE_TYPE_ACT_CHARA = 2700;
	public const int PRIZE_TYPE_MONSTER_NO_AUCTION = 2800;
	public const int PRIZE_TYPE_PILOT_NO_AUCTION = 2900;
	public const int PRIZE_TYPE_SHOPITEM = 3000;
	public const int PRIZE_TYPE_ARENA_EN = 3100;
	public const int PRIZE_TYPE_PRIZEPACK = 3200;
	public const int PRIZE_TYPE_MARKET_COIN = 3300;
	public const int PRIZE_TYPE_MAX_CARD_UP = 3400;
	public const int PRIZE_TYPE_MAX_UNIT_UP = 3500;
	/// <summary>
	/// The last three prize types start at 10000, well above the 100 to 3500 block, so a range test
	/// on the lower block does not include them.
	/// </summary>
	public const int PRIZE_TYPE_VALUE_SET = 10000;
	public const int PRIZE_TYPE_TUTORIAL_COMPLETE = 10200;
	public const int PRIZE_TYPE_RUINS_DISCOVERY = 10300;
	/// <summary>
	/// PRESENT_WORLD_COMMON is 0, so a present whose world field was never set reads as common
	/// rather than world-only.
	/// </summary>
	public const int PRESENT_WORLD_COMMON = 0;
	public const int PRESENT_WORLD_ONLY = 1;
	public const int PRESENT_WORLD_COMMON_BONUS = 2;
	/// <summary>
	/// Message types run 0 to 11 without gaps, so they can index a table of 12 entries; unlike
	/// PRESENT_TYPE this group has no count member, so such a table must be sized from
	/// PRESENT_MESSAGE_TYPE_PRACTICE_ARENA + 1.
	/// </summary>
	public const int PRESENT_MESSAGE_TYPE_PLANE = 0;
	public const int PRESENT_MESSAGE_TYPE_BONUS_ID = 1;
	public const int PRESENT_MESSAGE_TYPE_BATTLE = 2;		// ◆戦闘関連
	public const int PRESENT_MESSAGE_TYPE_QUEST = 3;		// ◆クエスト
	public const int PRESENT_MESSAGE_TYPE_BINGO = 4;		// ◆ビンゴ
	public const int PRESENT_MESSAGE_TYPE_AUCTION = 5;		// ◆オークション
	public const int PRESENT_MESSAGE_TYPE_PRIZEPACK_MESSAGE_VAL_INT = 6;	// ◆プライズパックメッセージ（数値のみ）
	public const int PRESENT_MESSAGE_TYPE_EVENT = 7;		// ◆イベント
	public const int PRESENT_MESSAGE_TYPE_GACHA = 8;		// ◆ガチャ
	public const int PRESENT_MESSAGE_TYPE_LOGINPRIZE_COUNTUP = 9;		// ◆ログインプライズ：カウントアップ活性
	public const int PRESENT_MESSAGE_TYPE_MARKET = 10;			// ◆市場
	public const int PRESENT_MESSAGE_TYPE_PRACTICE_ARENA = 11;	// ◆練習場
	/// <summary>
	/// Present types run 0 to 30 without gaps and PRESENT_TYPE_NUM 31 is the last value plus one. A
	/// new type goes before NUM with value 31 and NUM becomes 32; otherwise any array sized by NUM
	/// is one element short for the new type.
	/// </summary>
	public const int PRESENT_TYPE_NONE = 0;
	public const int PRESENT_TYPE_BONUS_ID = 1;
	public const int PRESENT_TYPE_FRIEND_PRESENT = 2;
	public const int PRESENT_TYPE_CP_POOL = 3;
	public const int PRESENT_TYPE_LOGIN_BONUS = 4;
	public const int PRESENT_TYPE_QUEST = 5;
	public const int PRESENT_TYPE_LOGIN_BONUS_MATERIAL = 6;
	public const int PRESENT_TYPE_CP_HOTEN = 7;
	public const int PRESENT_TYPE_DP_HOTEN = 8;
	public const int PRESENT_TYPE_COMMANDER_OVER = 9;
	public const int PRESENT_TYPE_SUPPORTER_OVER = 10;
	public const int PRESENT_TYPE_MONSTER_OVER = 11;
	public const int PRESENT_TYPE_PILOT_OVER = 12;
	public const int PRESENT_TYPE_TICKET_OVER = 13;
	public const int PRESENT_TYPE_CONSUME_OVER = 14;
	public const int PRESENT_TYPE_ITEM_OVER = 15;
	public const int PRESENT_TYPE_AUCTION_MONSTER_OVER = 16;
	public const int PRESENT_TYPE_INVITE_COUNT = 17;
	public const int PRESENT_TYPE_INVITE_CAMPAIGN = 18;
	public const int PRESENT_TYPE_PRE_REGIST = 19;
	public const int PRESENT_TYPE_RENEWAL = 20;
	public const int PRESENT_TYPE_DOWNLOAD = 21;
	public const int PRESENT_TYPE_EVENT_PARTICIPATE = 22;
	public const int PRESENT_TYPE_EVENT_ACHIEVEMENT = 23;
	public const int PRESENT_TYPE_DISTRIBUTE = 24;
	public const int PRESENT_TYPE_CONTINUE = 25;
	public const int PRESENT_TYPE_FREEWORD = 26;
	public const int PRESENT_TYPE_BATTLE_REWARD_PERSONAL = 27;
	public const int PRESENT_TYPE_BATTLE_REWARD_ALLIANCE_TOTAL = 28;
	public const int PRESENT_TYPE_BATTLE_REWARD_ALLIANCE_DEFEAT = 29;
	public const int PRESENT_TYPE_BATTLE_SINGLE_REWARD = 30;
	public const int PRESENT_TYPE_NUM = 31;
	/// <summary>
	/// SIM_LEVEL_MAX caps at 50, while monsters run 1 to 99; as an inclusive range
	/// MONSTER_LEVEL_MIN to MAX holds 99 levels, and a clamp such as Mathf.Clamp(level, MIN, MAX)
	/// turns 0 into 1 and 120 into 99.
	/// </summary>
	public const int SIM_LEVEL_MAX = 50;
	public const int MONSTER_LEVEL_MIN = 1;
	public const int MONSTER_LEVEL_MAX = 99;
	public const int MONSTER_DEFAULT_HEADCOUNT = 100;
	/// <summary>
	/// The three-skill equip limit matches MONSTER_SKILL_NUM_SR, the largest per-rarity skill
	/// count, and the highest one-based index SKILL_IDX_3.
	/// </summary>
	public const int MONSTER_SKILL_EQUIP_MAX = 3;
	/// <summary>
	/// Monster and item capacity levels share the same cap of 5; raising one does not raise the
	/// other.
	/// </summary>
	public const int MONSTER_CAPACITY_LEVEL_MAX = 5;
	public const int ITEM_CAPACITY_LEVEL_MAX = 5;
	/// <summary>
	/// At one point per level, points granted scale one for one with levels gained: going from
	/// level 10 to 15 yields 5 × 1 = 5 points when this factor is applied.
	/// </summary>
	public const int STATUSPOINT_PER_LEVEL = 1;
	public const int BLOCKUSER_MAX = 100;
	/// <summary>
	/// The qualifying age is 20; the state values climb from NONE 0 through CONFIRMED 1 to
	/// AGE_QUALIFIED 2, so a stored 0 means the age question has not been answered.
	/// </summary>
	public const int CPBUY_QUALIFY_AGE = 20;
	public const int CPBUY_QUALIFY_STATE_NONE = 0;
	public const int CPBUY_QUALIFY_STATE_CONFIRMED = 1;
	public const int CPBUY_QUALIFY_STATE_AGE_QUALIFIED = 2;
	/// <summary>
	/// CP_DESTINATION_NONE is 0 and the two real destinations are 1 and 2, so a destination of 0 in
	/// a result means CP was sent to neither the user resource nor the present box.
	/// </summary>
	public const int CP_DESTINATION_NONE = 0;
	public const int CP_DESTINATION_USER_RESOURCE = 1;
	public const int CP_DESTINATION_PRESENTBOX = 2;
	/// <summary>
	/// Purchase failure codes come in three blocks, 11 to 13, 101, and 201 to 203, so they are
	/// compared by name; none of them equals RES_CODE_IAP_VERIFY_FAILURE 301, and the two groups
	/// are separate numbering schemes.
	/// </summary>
	public const int CPBUY_FAILURE_NO_PRODUCT_ID = 11;
	public const int CPBUY_FAILURE_TRANSACTIONID_MISMATCH = 12;
	public const int CPBUY_FAILURE_REQUEST_NOT_REGISTERED = 13;
	public const int CPBUY_FAILURE_STATUS_CODE = 101;
	public const int CPBUY_FAILURE_VERIFICATION = 201;
	public const int CPBUY_FAILURE_NOT_PURCHASE = 202;
	public const int CPBUY_FAILURE_ORDER_ALREADY_PROCESSED = 203;
	/// <summary>
	/// The four field directions run 0 to 3, so a direction fits in two bits and indexes a
	/// four-element table in NE, NW, SE, SW order.
	/// </summary>
	public const int FIELD_DIR_NE = 0;
	public const int FIELD_DIR_NW = 1;
	public const int FIELD_DIR_SE = 2;
	public const int FIELD_DIR_SW = 3;
	/// <summary>
	/// Map types run 0 to 9 and FIELDMAP_TYPE_MAX 10 is the count. The four tower sizes 6 to 9 line
	/// up with NPC_UNIT_TYPE_TOWER_S to _IMP 1 to 4 by a constant difference of 5, and with
	/// FIELD_DETAIL_TYPE_TOWER_S to _IMP 3 to 6 by a difference of 3; TOWER_M 7 becomes NPC type 2
	/// and detail type 4.
	/// </summary>
	public const int FIELDMAP_TYPE_NONE = 0;
	public const int FIELDMAP_TYPE_COLONY = 1;
	public const int FIELDMAP_TYPE_RUINS = 2;
	public const int FIELDMAP_TYPE_TANSAKU = 3;
	public const int FIELDMAP_TYPE_START = 4;
	public const int FIELDMAP_TYPE_GROUND = 5;
	public const int FIELDMAP_TYPE_TOWER_S = 6;
	public const int FIELDMAP_TYPE_TOWER_M = 7;
	public const int FIELDMAP_TYPE_TOWER_L = 8;
	public const int FIELDMAP_TYPE_TOWER_IMP = 9;
	public const int FIELDMAP_TYPE_MAX = 10;
	/// <summary>
	/// Field states run 0 to 3 with FIELD_STATE_MAX 4 as the count. TMP_FIELD_STATE further down
	/// numbers differently: LAND is 1 in both, but FORTRESS is 2 here and 3 there, so one cannot be
	/// assigned to the other without a mapping.
	/// </summary>
	public const int FIELD_STATE_EMPTY = 0;
	public const int FIELD_STATE_LAND = 1;
	public const int FIELD_STATE_FORTRESS = 2;
	public const int FIELD_STATE_STARTPOS = 3;
	public const int FIELD_STATE_MAX = 4;
	/// <summary>
	/// A 21 by 21 view holds 441 cells; with an odd width there is a single middle column at offset
	/// (21 - 1) / 2 = 10 from either edge. The browser variants carry the same numbers but are
	/// separate members, so changing one pair leaves the other unchanged.
	/// </summary>
	public const int FIELDMAP_VIEW_WIDTH = 21;
	public const int FIELDMAP_VIEW_HEIGHT = 21;
	public const int FIELDMAP_VIEW_WIDTH_BROWSER = 21;
	public const int FIELDMAP_VIEW_HEIGHT_BROWSER = 21;
	/// <summary>
	/// Up to ten field bookmarks; a list at this size accepts no further entry until one is
	/// removed, if callers check against this cap.
	/// </summary>
	public const int FIELD_BOOKMARK_MAX = 10;
	/// <summary>
	/// Town tiles are square, 64 by 64; code that uses both members can swap width and height
	/// without visible effect today, but they would diverge if one were changed.
	/// </summary>
	public const int TOWNTILE_WIDTH = 64;
	public const int TOWNTILE_HEIGHT = 64;
	/// <summary>
	/// By its name this limit is in seconds: 5.
	/// </summary>
	public const int TOWN_COMBO_LIMIT_SEC = 5;
	/// <summary>
	/// TOWNTILE_STATE_BUILD is 0, so a tile whose state was never set reads as built rather than in
	/// the depot.
	/// </summary>
	public const int TOWNTILE_STATE_BUILD = 0;
	public const int TOWNTILE_STATE_DEPOT = 1;
	/// <summary>
	/// Tile categories run 0 to 3; INVENTORY_FILTER_TOWNTILE further down equals category + 1 with
	/// 0 meaning all, so PRODUCTION 0 filters as 1 and OTHER 3 as 4.
	/// </summary>
	public const int TOWNTILE_CATEGORY_PRODUCTION = 0;
	public const int TOWNTILE_CATEGORY_MILLITARY_1 = 1;
	public const int TOWNTILE_CATEGORY_MILLITARY_2 = 2;
	public const int TOWNTILE_CATEGORY_OTHER = 3;
	/// <summary>
	/// For the two real skill types the view type is the type plus one: ACTIVE 0 shows as
	/// SKILL_VIEWTYPE_ACTIVE 1 and START_UP 1 as 2. View type 0 means none, and PASSIVE 3 has no
	/// SKILL_TYPE counterpart.
	/// </summary>
	public const int SKILL_TYPE_ACTIVE = 0;
	public const int SKILL_TYPE_START_UP = 1;
	public const int SKILL_VIEWTYPE_NONE = 0;
	public const int SKILL_VIEWTYPE_ACTIVE = 1;
	public const int SKILL_VIEWTYPE_START_UP = 2;
	public const int SKILL_VIEWTYPE_PASSIVE = 3;
	/// <summary>
	/// Target types run 0 to 8. SUPPORTER_SKILL_TARGET_TYPE has no SELF members, so the same names
	/// carry different numbers there: FRIENDLY is 3 here but 2 for supporters, and the two groups
	/// cannot share a switch.
	/// </summary>
	public const int SKILL_TARGET_TYPE_ENEMY = 0;
	public const int SKILL_TARGET_TYPE_ENEMY_ALL = 1;
	public const int SKILL_TARGET_TYPE_SELF = 2;
	public const int SKILL_TARGET_TYPE_FRIENDLY = 3;
	public const int SKILL_TARGET_TYPE_FRIENDLY_ALL = 4;
	public const int SKILL_TARGET_TYPE_FRIENDLY_SELF = 5;
	public const int SKILL_TARGET_TYPE_FRIENDLY_SELF_ALL = 6;
	public const int SKILL_TARGET_TYPE_ENEMY_FRIENDY = 7;
	public const int SKILL_TARGET_TYPE_ENEMY_FRIENDLY_ALL = 8;

	// ★アクションの効果対象サブ分類
	public const int SKILL_TARGET_SUB_NONE = 0;
	/// <summary>
	/// The sub-target values 0 to 6 match BONUS_TARGET_SUB_NONE to _CROSS_ALL one for one, so a
	/// value taken from one group means the same shape in the other.
	/// </summary>
	public const int SKILL_TARGET_SUB_ROW_ALL = 1;
	public const int SKILL_TARGET_SUB_COLUMN_ALL = 2;
	public const int SKILL_TARGET_SUB_ADJACENT = 3;
	public const int SKILL_TARGET_SUB_ADJACENT_ALL = 4;
	public const int SKILL_TARGET_SUB_CROSS = 5;
	public const int SKILL_TARGET_SUB_CROSS_ALL = 6;

	// ★アクションの効果対象属性分類
	public const int SKILL_TARGET_RACE_ALL = 0;
	/// <summary>
	/// Each colour here equals ATTR_COLOR of the same name plus one, because 0 is taken by ALL:
	/// ATTR_COLOR_AQUA 2 becomes SKILL_TARGET_RACE_AQUA 3. Passing an ATTR_COLOR value unchanged
	/// would select the wrong colour, and blue 0 would read as all.
	/// </summary>
	public const int SKILL_TARGET_RACE_BLUE = 1;
	public const int SKILL_TARGET_RACE_GREEN = 2;	// 緑
	public const int SKILL_TARGET_RACE_AQUA = 3;	// 青
	public const int SKILL_TARGET_RACE_PURPLE = 4;	// 紫

	// ★アクションの効果対象範囲分類
	public const int SKILL_TARGET_RANGE_ALL = 0;
	/// <summary>
	/// Range values 1 to 11 equal BONUS_TARGET_RANGE of the same name. The six single-slot ranges 6
	/// to 11 follow front left, centre, right then back left, centre, right, so range minus 6 gives
	/// the SBR_DECK_POSITION: FRONT_LEFT 6 - 6 = 0 and BACK_RIGHT 11 - 6 = 5.
	/// </summary>
	public const int SKILL_TARGET_RANGE_FRONT_ALL = 1;	// 前衛全員
	public const int SKILL_TARGET_RANGE_BACK_ALL = 2;	// 後退全員
	public const int SKILL_TARGET_RANGE_LEFT_ALL = 3;	// 左翼全員
	public const int SKILL_TARGET_RANGE_CENTER_ALL = 4;	// 中央全員
	public const int SKILL_TARGET_RANGE_RIGHT_ALL = 5;	// 右翼全員
	public const int SKILL_TARGET_RANGE_FRONT_LEFT = 6;	// 前衛-左
	public const int SKILL_TARGET_RANGE_FRONT_CENTER = 7;	// 前衛-中央
	public const int SKILL_TARGET_RANGE_FRONT_RIGHT = 8;	// 前衛-右
	public const int SKILL_TARGET_RANGE_BACK_LEFT = 9;	// 後退-左
	public const int SKILL_TARGET_RANGE_BACK_CENTER = 10;	// 後退-中央
	public const int SKILL_TARGET_RANGE_BACK_RIGHT = 11;	// 後退-右

	// ★アクションの効果対象サイズ分類
	public const int SKILL_TARGET_SIZE_ALL = 0;
	/// <summary>
	/// Size filters put L at 1 and S at 2, while MONSTER_SIZE_S is 0, so a monster's size value
	/// cannot be compared to these directly.
	/// </summary>
	public const int SKILL_TARGET_SIZE_L = 1;
	public const int SKILL_TARGET_SIZE_S = 2;

	// ★アクションの優先順位
	public const int SKILL_TARGET_PRIORITY_RANDOM = 0;
	/// <summary>
	/// Priorities run 0 to 16. In each stat pair HIGH is odd and LOW is the next even number, for
	/// example ATK_HIGH 3 and ATK_LOW 4, COST_HIGH 13 and COST_LOW 14. BONUS_TARGET_PRIORITY
	/// matches values 0 to 12 but stops before the COST and DAMAGE pairs.
	/// </summary>
	public const int SKILL_TARGET_PRIORITY_HP_HIGH = 1;
	public const int SKILL_TARGET_PRIORITY_HP_LOW = 2;
	public const int SKILL_TARGET_PRIORITY_ATK_HIGH = 3;
	public const int SKILL_TARGET_PRIORITY_ATK_LOW = 4;
	public const int SKILL_TARGET_PRIORITY_DEF_HIGH = 5;
	public const int SKILL_TARGET_PRIORITY_DEF_LOW = 6;
	public const int SKILL_TARGET_PRIORITY_INT_HIGH = 7;
	public const int SKILL_TARGET_PRIORITY_INT_LOW = 8;
	public const int SKILL_TARGET_PRIORITY_AGI_HIGH = 9;
	public const int SKILL_TARGET_PRIORITY_AGI_LOW = 10;
	public const int SKILL_TARGET_PRIORITY_FRONT = 11;
	public const int SKILL_TARGET_PRIORITY_BACK = 12;
	public const int SKILL_TARGET_PRIORITY_COST_HIGH = 13;
	public const int SKILL_TARGET_PRIORITY_COST_LOW = 14;
	public const int SKILL_TARGET_PRIORITY_DAMAGE_HIGH = 15;
	public const int SKILL_TARGET_PRIORITY_DAMAGE_LOW = 16;
	/// <summary>
	/// Attack kinds 1 to 5 equal DAMAGE_TYPE_NORMAL to _BOMB_CROSS, so for those a kind can be used
	/// as a damage type as is; SKILL_KIND_ATTACK_ALL is 6, but DAMAGE_TYPE_ALL is 7 and DAMAGE_TYPE
	/// 6 is RANGE_ALL, and SKILL_KIND_SHIFT 7 has no damage meaning.
	/// </summary>
	public const int SKILL_KIND_NONE = 0;	// なし
	public const int SKILL_KIND_ATTACK_NORMAL = 1;
	public const int SKILL_KIND_ATTACK_PIERCE = 2;
	public const int SKILL_KIND_ATTACK_CLEAVE = 3;
	public const int SKILL_KIND_ATTACK_BOMB_ALL = 4;
	public const int SKILL_KIND_ATTACK_BOMB_CROSS = 5;
	public const int SKILL_KIND_ATTACK_ALL = 6;
	public const int SKILL_KIND_SHIFT = 7;		// 移動
	/// <summary>
	/// MAIN 0, SUB 1 and NONE 2 put the 'no next target' choice last, so an unset value selects the
	/// main target rather than none.
	/// </summary>
	public const int SKILL_NEXT_TARGET_SELECT_MAIN = 0;
	public const int SKILL_NEXT_TARGET_SELECT_SUB = 1;
	public const int SKILL_NEXT_TARGET_SELECT_NONE = 2;
	public const int SKILL_FUNC_TYPE_NONE = 0;
	/// <summary>
	/// From 3 to 14 each PHY effect has a BREAK twin exactly 25 higher, in the same order ATK, DEF,
	/// AGI, INT, SIEGE, RANGE, up then down: DEF_DOWN_PHY 10 pairs with DEF_DOWN_BREAK 35. The
	/// offset does not hold outside that block; GUARD is 16 but GUARD_BREAK is 40.
	/// </summary>
	public const int SKILL_FUNC_TYPE_SKL_UP_PHY_INSTANT = 1;	// 即効:スキル発動確率増加(射撃)
	public const int SKILL_FUNC_TYPE_AGI_UP_PHY_INSTANT = 2;	// 即効:攻撃の確度増加(格闘)
	public const int SKILL_FUNC_TYPE_ATK_UP_PHY = 3;	// 攻撃値増加(格闘)
	public const int SKILL_FUNC_TYPE_DEF_UP_PHY = 4;	// 防御値増加(格闘)
	public const int SKILL_FUNC_TYPE_AGI_UP_PHY = 5;	// 攻撃の確度増加(格闘)
	public const int SKILL_FUNC_TYPE_INT_UP_PHY = 6;	// 回避の確度増加(格闘)
	public const int SKILL_FUNC_TYPE_SIEGE_UP_PHY = 7;	// 地形航空適正増加(格闘)
	public const int SKILL_FUNC_TYPE_RANGE_UP_PHY = 8;	// トランザム:移動力増加(格闘)
	public const int SKILL_FUNC_TYPE_ATK_DOWN_PHY = 9;	// 攻撃値減少(格闘)
	public const int SKILL_FUNC_TYPE_DEF_DOWN_PHY = 10;	// 防御値減少(格闘)
	public const int SKILL_FUNC_TYPE_AGI_DOWN_PHY = 11;	// 攻撃の確度減少(格闘)
	public const int SKILL_FUNC_TYPE_INT_DOWN_PHY = 12;	// 回避の確度減少(格闘)
	public const int SKILL_FUNC_TYPE_SIEGE_DOWN_PHY = 13;	// 地形航空適正減少(格闘)
	public const int SKILL_FUNC_TYPE_RANGE_DOWN_PHY = 14;	// 移動力減少(格闘)
	public const int SKILL_FUNC_TYPE_OPENING_AGI_UP_PHY = 15;	// 迎撃時の攻撃の確度増加(格闘)
	public const int SKILL_FUNC_TYPE_GUARD = 16;	// かばう(格闘)
	public const int SKILL_FUNC_TYPE_BARRIER = 17;	// バリア(格闘)
	public const int SKILL_FUNC_TYPE_GUARD_IGNORE = 18;	// 一撃必殺(格闘)
	public const int SKILL_FUNC_TYPE_COUNTER_PIERCE = 19;	// 即効:突き迎撃
	public const int SKILL_FUNC_TYPE_COUNTER_CLEAVE = 20;	// 即効:払い迎撃
	public const int SKILL_FUNC_TYPE_NATURAL_PIERCE = 21;	// 常時:突き払い攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_CLEAVE = 22;	// 常時:周囲攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_BOMB_ALL = 23;	// 常時:横列攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_BOMB_CROSS = 24;	// 常時:十字攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_RANGE_ALL = 25;	// 常時:前列攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_ATTACK_TWICE = 26;	// 常時:２回攻撃
	public const int SKILL_FUNC_TYPE_NATURAL_BACK_ATTACK = 27;	// 常時:後列攻撃
	public const int SKILL_FUNC_TYPE_ATK_UP_BREAK = 28;	// 攻撃値増加(射撃)
	public const int SKILL_FUNC_TYPE_DEF_UP_BREAK = 29;	// 防御値増加(射撃)
	public const int SKILL_FUNC_TYPE_AGI_UP_BREAK = 30;	// 攻撃の確度増加(射撃)
	public const int SKILL_FUNC_TYPE_INT_UP_BREAK = 31;	// 回避の確度増加(射撃)
	public const int SKILL_FUNC_TYPE_SIEGE_UP_BREAK = 32;	// 地形航空適正増加(射撃)
	public const int SKILL_FUNC_TYPE_RANGE_UP_BREAK = 33;	// トランザム:移動力増加(射撃)
	public const int SKILL_FUNC_TYPE_ATK_DOWN_BREAK = 34;	// 攻撃値減少(射撃)
	public const int SKILL_FUNC_TYPE_DEF_DOWN_BREAK = 35;	// 防御値減少(射撃)
	public const int SKILL_FUNC_TYPE_AGI_DOWN_BREAK = 36;	// 攻撃の確度減少(射撃)
	public const int SKILL_FUNC_TYPE_INT_DOWN_BREAK = 37;	// 回避の確度減少(射撃)
	public const int SKILL_FUNC_TYPE_SIEGE_DOWN_BREAK = 38;	// 地形航空適正減少(射撃)
	public const int SKILL_FUNC_TYPE_RANGE_DOWN_BREAK = 39;	// 移動力減少(射撃)
	public const int SKILL_FUNC_TYPE_GUARD_BREAK = 40;	// かばう(射撃)
	public const int SKILL_FUNC_TYPE_BARRIER_BREAK = 41;	// バリア(射撃)
	public const int SKILL_FUNC_TYPE_COUNTER_BREAK = 42;	// 即効:射撃迎撃
	public const int SKILL_FUNC_TYPE_STAN_BREAK = 43;	// 即効:射撃時スタン
	public const int SKILL_FUNC_TYPE_SKILL_BREAK = 44;	// 射撃時スキル
	public const int SKILL_FUNC_TYPE_NATURAL_BREAK = 45;	// 常時:射撃攻撃
	public const int SKILL_FUNC_TYPE_DAMAGE_ATTACK = 46;	// ダメージ(格闘)
	public const int SKILL_FUNC_TYPE_HP_HEAL_PHY = 47;	// ヒール(格闘)
	public const int SKILL_FUNC_TYPE_HP_HEAL_PHY_NOW = 48;	// ヒール即効(格闘)
	public const int SKILL_FUNC_TYPE_HP_DAMAGE_PHY = 49;	// ダメージ(格闘)
	public const int SKILL_FUNC_TYPE_HP_DRAIN_PHY = 50;	// ドレイン(格闘)
	public const int SKILL_FUNC_TYPE_STAN = 51;	// スタン
	/// <summary>
	/// The six trade effects 52 to 57 keep the ATK, DEF, AGI, INT, SIEGE, RANGE order of the UP
	/// block 3 to 8, each 49 higher: ATK_UP_PHY 3 pairs with PF_ATK_UP_DOWN_PHY 52.
	/// </summary>
	public const int SKILL_FUNC_TYPE_PF_ATK_UP_DOWN_PHY = 52;		// 攻撃トレード(格闘)
	public const int SKILL_FUNC_TYPE_PF_DEF_UP_DOWN_PHY = 53;		// 防御トレード(格闘)
	public const int SKILL_FUNC_TYPE_PF_AGI_UP_DOWN_PHY = 54;		// 攻確度トレード(格闘)
	public const int SKILL_FUNC_TYPE_PF_INT_UP_DOWN_PHY = 55;		// 回避トレード(格闘)
	public const int SKILL_FUNC_TYPE_PF_SIEGE_UP_DOWN_PHY = 56;	// 航空地形トレード(格闘)
	public const int SKILL_FUNC_TYPE_PF_RANGE_UP_DOWN_PHY = 57;	// 移動力トレード(格闘)
	public const int SKILL_FUNC_TYPE_BARRIER_IGNORE = 58;	// 威風堂々(格闘)
	public const int SKILL_FUNC_TYPE_BARRIER_ROB = 59;	// バリア付与(格闘)
	public const int SKILL_FUNC_TYPE_BARRIER_IGNORE_MYSELF = 60;	// バリア無視(格闘)
	public const int SKILL_FUNC_TYPE_CHASE_PREPARATION = 61;	// 迎撃準備(格闘)
	public const int SKILL_FUNC_TYPE_PROVOKE = 62;	// プロヴォーク
	public const int SKILL_FUNC_TYPE_POISON = 63;	// 毒(格闘)
	public const int SKILL_FUNC_TYPE_DEADLY_POISON = 64;	// 猛毒(格闘)
	public const int SKILL_FUNC_TYPE_CHASE_PREPARATION_FRONT = 65;	// 迎撃準備(格闘、前衛)
	public const int SKILL_FUNC_TYPE_CHASE_PREPARATION_BACK = 66;	// 迎撃準備(格闘、後衛)
	/// <summary>
	/// The ADD_* effects put DEF before ATK (67, 68), unlike the order used from 3 onward, so no
	/// single offset maps them to the DOWN effects 9 to 12.
	/// </summary>
	public const int SKILL_FUNC_TYPE_ADD_DEF_DOWN_PHY = 67;	// 防御低下(格闘)
	public const int SKILL_FUNC_TYPE_ADD_ATK_DOWN_PHY = 68;	// 攻撃低下(格闘)
	public const int SKILL_FUNC_TYPE_ADD_AGI_DOWN_PHY = 69;	// 命中低下(格闘)
	public const int SKILL_FUNC_TYPE_ADD_INT_DOWN_PHY = 70;	// 回避低下(格闘)
	public const int SKILL_FUNC_TYPE_ADD_STAN = 71;	// スタン付与(格闘)
	public const int SKILL_FUNC_TYPE_CONST_SIEGE_UP_PHY = 72;	// 一定地形航空適正増加(格闘)
	public const int SKILL_FUNC_TYPE_ACTIVE_SKL_APPEAR_RATE_UP = 73;	// アクティブスキル発動率上昇
	public const int SKILL_FUNC_TYPE_ACTIVE_SKL_APPEAR_RATE_DOWN = 74;	// アクティブスキル発動率低下
	public const int SKILL_FUNC_TYPE_STARTUP_SKL_SUCCESS_RATE_UP = 75;	// 起動スキル成功率上昇
	public const int SKILL_FUNC_TYPE_STARTUP_SKL_SUCCESS_RATE_DOWN = 76;	// 起動スキル成功率低下
	public const int SKILL_FUNC_TYPE_GUARD_IGNORE_MYSELF = 77;	// 一撃必殺(自分用)
	/// <summary>
	/// Required size and race reuse the numbers of SKILL_TARGET_SIZE and SKILL_TARGET_RACE,
	/// including 0 for all and the colour-plus-one race values.
	/// </summary>
	public const int SKILL_INVOKE_REQUIRED_SIZE_ALL = 0;
	public const int SKILL_INVOKE_REQUIRED_SIZE_L = 1;
	public const int SKILL_INVOKE_REQUIRED_SIZE_S = 2;
	public const int SKILL_INVOKE_REQUIRED_RACE_ALL = 0;
	public const int SKILL_INVOKE_REQUIRED_RACE_BLUE = 1;
	public const int SKILL_INVOKE_REQUIRED_RACE_GREEN = 2;
	public const int SKILL_INVOKE_REQUIRED_RACE_AQUA = 3;
	public const int SKILL_INVOKE_REQUIRED_RACE_PURPLE = 4;
	/// <summary>
	/// Growth types A to F are 0 to 5 in letter order, so letter position minus one gives the
	/// value: D is 3.
	/// </summary>
	public const int SKILL_GROWTH_TYPE_A = 0;
	public const int SKILL_GROWTH_TYPE_B = 1;
	public const int SKILL_GROWTH_TYPE_C = 2;
	public const int SKILL_GROWTH_TYPE_D = 3;
	public const int SKILL_GROWTH_TYPE_E = 4;
	public const int SKILL_GROWTH_TYPE_F = 5;
	/// <summary>
	/// These three values 0 to 2 select among string tables by position, so tables indexed by them
	/// must keep the order param, buff attribute, skill param.
	/// </summary>
	public const int BATTLE_CORE_BASE_PARAM_STR_TBL = 0;
	public const int BATTLE_CORE_BASE_BUFF_ATTR_STR_TBL = 1;
	public const int BATTLE_CORE_BASE_SKILL_PARAM_STR_TBL = 2;
	/// <summary>
	/// Results run 0 to 11; the castle, commander and camp outcomes come in damage-then-break
	/// pairs, 5 and 6, 7 and 8, 9 and 10, so break is damage + 1 for those three targets only.
	/// </summary>
	public const int BTL_BASE_RESULT_NONE = 0;
	public const int BTL_BASE_RESULT_GROUND_SIEGE_EMPTY = 1;
	public const int BTL_BASE_RESULT_GROUND_DAMAGE = 2;
	public const int BTL_BASE_RESULT_GROUND_SIEGE = 3;
	public const int BTL_BASE_RESULT_GROUND_LOSE = 4;
	public const int BTL_BASE_RESULT_CASTLE_DAMAGE = 5;
	public const int BTL_BASE_RESULT_CASTLE_BREAK = 6;
	public const int BTL_BASE_RESULT_COMMANDER_DAMAGE = 7;
	public const int BTL_BASE_RESULT_COMMANDER_BREAK = 8;
	public const int BTL_BASE_RESULT_CAMP_DAMAGE = 9;
	public const int BTL_BASE_RESULT_CAMP_BREAK = 10;
	public const int BTL_BASE_RESULT_RUIN_BREAK = 11;
	/// <summary>
	/// HERO_HOUSE_BONUS_NONE is 0; the six bonus kinds follow as 1 to 6 with no count member, so
	/// tables indexed by them need seven slots if slot 0 is kept for none.
	/// </summary>
	public const int HERO_HOUSE_BONUS_NONE = 0;
	public const int HERO_HOUSE_BONUS_ATTACK = 1;
	public const int HERO_HOUSE_BONUS_DEFENSE = 2;
	public const int HERO_HOUSE_BONUS_INTELLI = 3;
	public const int HERO_HOUSE_BONUS_AGILITY = 4;
	public const int HERO_HOUSE_BONUS_CREATE = 5;
	public const int HERO_HOUSE_BONUS_EXP = 6;
	/// <summary>
	/// Materials run 0 to 2 with MATERIAL_TYPE_MAX 3 as the count, so per-material arrays such as
	/// stock or production hold three entries in coin, oil, iron order.
	/// </summary>
	public const int MATERIAL_TYPE_COIN = 0;
	public const int MATERIAL_TYPE_OIL = 1;
	public const int MATERIAL_TYPE_IRON = 2;
	public const int MATERIAL_TYPE_MAX = 3;
	/// <summary>
	/// Monster and pilot states share numbering: WAIT 0, in a unit or riding 1, AUCTION 2, PRESENT
	/// 3, so one check such as state == 2 finds auctioned cards of either kind.
	/// </summary>
	public const int MONSTER_STATE_WAIT = 0;
	public const int MONSTER_STATE_UNIT = 1;
	public const int MONSTER_STATE_AUCTION = 2;
	public const int MONSTER_STATE_PRESENT = 3;
	/// <summary>
	/// Recovery is a 0 or 1 flag, so a monster whose field was never set reads as not recovering.
	/// </summary>
	public const int MONSTER_RECOVERING_NONE = 0;
	public const int MONSTER_RECOVERING_ACTIVE = 1;
	/// <summary>
	/// Battle unit states 2 to 4 are MARCH_TYPE of the same action plus 2: MARCH_TYPE_RETURN 1
	/// corresponds to UNIT_STATE_BATTLE_RETURN 3. SORTIE_JOIN 5 has no march type, and VIEW_STATE
	/// uses other numbers for the same ideas.
	/// </summary>
	public const int UNIT_STATE_WAIT = 0;
	public const int UNIT_STATE_RECOVERING = 1;
	public const int UNIT_STATE_BATTLE_SORTIE = 2;
	public const int UNIT_STATE_BATTLE_RETURN = 3;
	public const int UNIT_STATE_BATTLE_REINFORCEMENT = 4;
	public const int UNIT_STATE_BATTLE_SORTIE_JOIN = 5;
	/// <summary>
	/// Bonus categories run 0 to 13 with no count member, so code sizing a table over them must use
	/// PASSIVE_SUPPORTER_SKILL + 1, which is 14.
	/// </summary>
	public const int BONUS_CATEGORY_CP = 0;
	public const int BONUS_CATEGORY_UNIT_BONUS = 1;
	public const int BONUS_CATEGORY_TILE = 2;
	public const int BONUS_CATEGORY_PASSIVE_SKILL = 3;
	public const int BONUS_CATEGORY_PASSIVE_COMMAND = 4;
	public const int BONUS_CATEGORY_PASSIVE_ABILITY = 5;
	public const int BONUS_CATEGORY_PASSIVE_WEAPON = 6;
	public const int BONUS_CATEGORY_AFFI_FIELDTYPE = 7;
	public const int BONUS_CATEGORY_BATTLE_BONUS = 8;
	public const int BONUS_CATEGORY_FRIEND_BONUS = 9;
	public const int BONUS_CATEGORY_ALLIANCE_BONUS = 10;
	public const int BONUS_CATEGORY_BATTLE_1ON1_LIMITED_PC_BONUS = 11;
	public const int BONUS_CATEGORY_BATTLE_1ON1_EXPUP_CAMPAIN = 12;
	public const int BONUS_CATEGORY_PASSIVE_SUPPORTER_SKILL = 13;
	/// <summary>
	/// View categories run 0 to 5 with NUM 6 as the count; they do not match BONUS_CATEGORY, where
	/// PASSIVE_SKILL is 3 and here it is 1, so a bonus category must be mapped before grouping it
	/// for display.
	/// </summary>
	public const int BONUS_VIEW_CATEGORY_PILOT = 0;
	public const int BONUS_VIEW_CATEGORY_PASSIVE_SKILL = 1;
	public const int BONUS_VIEW_CATEGORY_PASSIVE_SUPPORTER_SKILL = 2;
	public const int BONUS_VIEW_CATEGORY_CP = 3;
	public const int BONUS_VIEW_CATEGORY_TOWNTILE = 4;
	public const int BONUS_VIEW_CATEGORY_OTHER = 5;
	public const int BONUS_VIEW_CATEGORY_NUM = 6;
	/// <summary>
	/// Tile and monster deletion causes both start with UNKNOWN 0, so a deletion recorded without a
	/// cause reads as unknown rather than as a sale or user choice.
	/// </summary>
	public const int TOWNTILE_DELETE_CAUSE_UNKNOWN = 0;
	public const int TOWNTILE_DELETE_CAUSE_SELL = 1;
	public const int TOWNTILE_DELETE_CAUSE_REMOVE_OBSTACLE = 2;
	public const int MONSTER_DELETE_CAUSE_UNKNOWN = 0;
	public const int MONSTER_DELETE_CAUSE_USER_SELECT = 1;
	public const int MONSTER_DELETE_CAUSE_SKILL_LEVELUP = 2;
	public const int MONSTER_DELETE_CAUSE_SKILL_LEARN = 3;
	public const int MONSTER_DELETE_CAUSE_AUCTION = 4;
	public const int MONSTER_DELETE_CAUSE_MODIFY_STAR = 5;
	/// <summary>
	/// Skill indexes are one-based, 1 to 3, unlike most indexes here; subtract one before indexing
	/// an array of MONSTER_SKILL_EQUIP_MAX slots, so SKILL_IDX_3 reads slot 2. A skill id of 0
	/// means the slot has no trained skill.
	/// </summary>
	public const int SKILL_IDX_1 = 1;
	public const int SKILL_IDX_2 = 2;
	public const int SKILL_IDX_3 = 3;
	public const int SKILL_ID_UNTRAINED = 0;
	/// <summary>
	/// CP log types use 1 for charge and 2 for use, the same numbers as DP_LOG_TYPE_CHARGE and
	/// _USE, but CP has no NONE member for 0.
	/// </summary>
	public const int CP_LOG_TYPE_CHARGE = 1;
	public const int CP_LOG_TYPE_USE = 2;
	/// <summary>
	/// March types run 0 to 3 with MARCH_TYPE_MAX 4 as the count, so a four-slot array can hold one
	/// entry per march type, ENEMY included.
	/// </summary>
	public const int MARCH_TYPE_SORTIE = 0;
	public const int MARCH_TYPE_RETURN = 1;
	public const int MARCH_TYPE_REINFORCEMENT = 2;
	public const int MARCH_TYPE_ENEMY = 3;
	public const int MARCH_TYPE_MAX = 4;
	/// <summary>
	/// Shop categories run 0 to 4 with SHOPITEM_CATEGORY_MAX 5 as the count, for tab arrays in
	/// product, unit, auto, quest, other order.
	/// </summary>
	public const int SHOPITEM_CATEGORY_PRODUCT = 0;
	public const int SHOPITEM_CATEGORY_UNIT = 1;
	public const int SHOPITEM_CATEGORY_AUTO = 2;
	public const int SHOPITEM_CATEGORY_QUEST = 3;
	public const int SHOPITEM_CATEGORY_ETC = 4;
	public const int SHOPITEM_CATEGORY_MAX = 5;
	/// <summary>
	/// Shop effects are grouped by thousands and are not contiguous, so they serve as keys, not
	/// indexes; the two beginner sets at 100000 and 100001 sit apart from the other values, so a
	/// range test over the lower groups does not include them.
	/// </summary>
	public const int SHOPITEM_EFFECT_NONE = 0;
	public const int SHOPITEM_EFFECT_MATERIAL_BONUS = 1000;
	public const int SHOPITEM_EFFECT_MATERIAL_BONUS_SET = 1001;
	public const int SHOPITEM_EFFECT_COST_BONUS = 2000;
	public const int SHOPITEM_EFFECT_COST_BONUS_SET = 2001;
	public const int SHOPITEM_EFFECT_MONSTER_CAPACITY_UP = 2500;
	public const int SHOPITEM_EFFECT_ITEM_CAPACITY_UP = 2501;
	public const int SHOPITEM_EFFECT_ATTACK_BONUS = 3000;
	public const int SHOPITEM_EFFECT_DEFENSE_BONUS = 3001;
	public const int SHOPITEM_EFFECT_BATTLE_BONUS_SET = 3002;
	public const int SHOPITEM_EFFECT_EXP_BONUS = 3010;
	public const int SHOPITEM_EFFECT_TERRITORY_BONUS = 3020;
	public const int SHOPITEM_EFFECT_AUTO_RECOVER = 4000;
	public const int SHOPITEM_EFFECT_AUTO_PRODUCT = 4010;
	public const int SHOPITEM_EFFECT_DUNGEON_CHALLENGE = 10000;
	public const int SHOPITEM_EFFECT_EVENT_ENERGY = 11000;
	public const int SHOPITEM_EFFECT_CONSUME_ITEM = 12000;
	public const int SHOPITEM_EFFECT_ARENA_TICKET = 13000;
	public const int SHOPITEM_EFFECT_QUEST = 20000;
	public const int SHOPITEM_EFFECT_BEGINNER_MATERIAL_BONUS_SET = 100000;
	public const int SHOPITEM_EFFECT_BEGINNER_BATTLE_BONUS_SET = 100001;
	/// <summary>
	/// SHOPBUY_CONDITION_NONE is 0, so an item without a stored condition can be bought without
	/// either check.
	/// </summary>
	public const int SHOPBUY_CONDITION_NONE = 0;
	public const int SHOPBUY_CONDITION_HAVE_BATTLE_LICENSE = 1;
	public const int SHOPBUY_CONDITION_NOT_EVENTPT_FULL = 2;
	/// <summary>
	/// JOB_NONE 0 is the only job value declared in this class; a job of 0 means no job is chosen.
	/// </summary>
	public const int JOB_NONE = 0;
	/// <summary>
	/// NOTPLAY is 0, so an action-play record with no result stored reads as not played rather than
	/// as a clear.
	/// </summary>
	public const int ACTPLAY_RESULT_NOTPLAY = 0;
	public const int ACTPLAY_RESULT_CLEAR = 1;
	public const int ACTPLAY_RESULT_BOSS = 2;
	public const int ACTPLAY_RESULT_BEFORE_BOSS = 3;
	/// <summary>
	/// Subject and body limits are 128 and 1024; the in and sent boxes each keep 200 and at most
	/// 100 mails can be protected, limits that apply only where callers compare against them.
	/// </summary>
	public const int MAIL_SUBJECT_MAX_LENGTH = 128;
	public const int MAIL_BODY_MAX_LENGTH = 1024;
	public const int MAIL_IN_BOX_MAX_STORE = 200;
	public const int MAIL_SENT_BOX_MAX_STORE = 200;
	public const int MAIL_MAX_PROTECT = 100;
	/// <summary>
	/// Opened, protected and draft are 0 or 1 flags, with 1 meaning yes in each pair; the draft
	/// pair is declared in the other order, which does not change the values.
	/// </summary>
	public const int MAIL_NOT_OPENED = 0;
	public const int MAIL_OPENED = 1;
	public const int MAIL_NOT_PROTECTED = 0;
	public const int MAIL_PROTECTED = 1;
	public const int MAIL_SAVE_DRAFT = 1;
	public const int MAIL_NOT_SAVE_DRAFT = 0;
	/// <summary>
	/// One mail can go to at most 50 users.
	/// </summary>
	public const int MAIL_MAX_SEND_USER_NUM = 50;
	/// <summary>
	/// Box ids and view types share 0 for in and 1 for sent, so those two view types can be passed
	/// as box ids; MAIL_VIEW_TYPE_PROTECTED 2 has no box id and needs its own handling.
	/// </summary>
	public const int MAIL_BOX_ID_IN = 0;
	public const int MAIL_BOX_ID_SENT = 1;
	public const int MAIL_VIEW_TYPE_IN = 0;
	public const int MAIL_VIEW_TYPE_SENT = 1;
	public const int MAIL_VIEW_TYPE_PROTECTED = 2;
	/// <summary>
	/// UNKNOWN 0 sorts a mail deleted without a stated cause apart from deletion by the user or by
	/// blocking.
	/// </summary>
	public const int MAIL_DELETE_CAUSE_UNKNOWN = 0;
	public const int MAIL_DELETE_CAUSE_USER_SELECT = 1;
	public const int MAIL_DELETE_CAUSE_BLOCK_USER = 2;
	/// <summary>
	/// Gacha types run 0 to 9 with NONE at 0 and no count member.
	/// </summary>
	public const int GACHA_TYPE_NONE = 0;
	public const int GACHA_TYPE_FREE = 1;
	public const int GACHA_TYPE_TICKET = 2;
	public const int GACHA_TYPE_CP = 3;
	public const int GACHA_TYPE_DP = 4;
	public const int GACHA_TYPE_EVENT = 5;
	public const int GACHA_TYPE_EX = 6;
	public const int GACHA_TYPE_SECRET = 7;
	public const int GACHA_TYPE_OPENING = 8;
	public const int GACHA_TYPE_MATOME = 9;
	/// <summary>
	/// Categories have no NONE: EVENT is 0, so a category field left at its default reads as an
	/// event gacha.
	/// </summary>
	public const int GACHA_CATEGORY_EVENT = 0;
	public const int GACHA_CATEGORY_GOLD = 1;
	public const int GACHA_CATEGORY_MEDAL = 2;
	public const int GACHA_CATEGORY_DP = 3;
	public const int GACHA_CATEGORY_COMPOSE = 4;
	public const int GACHA_CATEGORY_SETTLEMENT = 5;
	public const int GACHA_CATEGORY_TIMELY = 6;
	/// <summary>
	/// Ticket display type 0 shows no ticket; gold, silver and medal follow as 1 to 3.
	/// </summary>
	public const int GACHA_TICKET_DISP_TYPE_NONE = 0;
	public const int GACHA_TICKET_DISP_TYPE_GOLD = 1;
	public const int GACHA_TICKET_DISP_TYPE_SILVER = 2;
	public const int GACHA_TICKET_DISP_TYPE_MEDAL = 3;
	public const int GACHA_TICKET_GROUP_NATION = 10000;	// ◆地上世界の国別チケットID
	/// <summary>
	/// Each name carries two answers, whether to display and whether the item can be got: 0 hides
	/// it, 1 to 4 all display it, and only 1 and 4 allow getting, 4 only by ticket; 2 and 3 name
	/// the blocking reason, level or dungeon.
	/// </summary>
	public const int GACHA_DISP_GET_STATUS_DISP_NG_GET_NG = 0;
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_OK = 1;
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_NG_LEVEL = 2;
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_NG_DUNGEON = 3;
	public const int GACHA_DISP_GET_STATUS_DISP_OK_GET_OK_TICKET_ONLY = 4;
	/// <summary>
	/// Discount types: 0 none, 1 first time, 2 daily.
	/// </summary>
	public const int GACHA_DISCOUNT_TYPE_NONE = 0;
	public const int GACHA_DISCOUNT_TYPE_FIRSTTIME = 1;
	public const int GACHA_DISCOUNT_TYPE_DAILY = 2;
	/// <summary>
	/// Pack history keeps 200 entries.
	/// </summary>
	public const int PACK_HISTORY_MAX = 200;
	/// <summary>
	/// Read as an inclusive range, campaign gacha ids 500000 to 599999 give 599999 - 500000 + 1 =
	/// 100000 ids, tested with id &gt;= MIN &amp;&amp; id &lt;= MAX.
	/// </summary>
	public const int CAMPAIGN_GACHA_ID_MIN = 500000;
	public const int CAMPAIGN_GACHA_ID_MAX = 599999;
	/// <summary>
	/// Bonus types: 0 none, then every time, per-user count and world count as 1 to 3.
	/// </summary>
	public const int GACHA_BONUS_TYPE_NONE = 0;
	public const int GACHA_BONUS_TYPE_EVERY_TIME = 1;
	public const int GACHA_BONUS_TYPE_USER_COUNT = 2;
	public const int GACHA_BONUS_TYPE_WORLD_COUNT = 3;
	/// <summary>
	/// Effect type 0 is green and 1 is yellow, so an unset effect plays green.
	/// </summary>
	public const int GACHA_EFFECT_TYPE_GREEN = 0;
	public const int GACHA_EFFECT_TYPE_YELLOW = 1;
	/// <summary>
	/// For 0 to 3 the low bit gives the side and the next bit gives the cause: value &amp; 1 is 0
	/// for attack and 1 for defense, and value &gt;&gt; 1 is 0 for all dead and 1 for leader dead.
	/// DEFENSE_DEAD_LEADER 3 gives 3 &amp; 1 = 1 and 3 &gt;&gt; 1 = 1. DRAW 4 is outside this
	/// scheme.
	/// </summary>
	public const int BATTLE_RESULT_ATTACK_DEAD_ALL = 0;
	public const int BATTLE_RESULT_DEFENSE_DEAD_ALL = 1;
	public const int BATTLE_RESULT_ATTACK_DEAD_LEADER = 2;
	public const int BATTLE_RESULT_DEFENSE_DEAD_LEADER = 3;
	public const int BATTLE_RESULT_DRAW = 4;
	/// <summary>
	/// The overall cap of 27 and the per-kind caps, 13, 1, 1, 4 and 3, are separate limits; each
	/// applies wherever code checks it.
	/// </summary>
	public const int QUEST_APPEAR_MAX = 27;
	public const int QUEST_APPEAR_CAMPAIGN_MAX = 13;
	public const int QUEST_APPEAR_DAILY_MAX = 1;
	public const int QUEST_APPEAR_ALLIANCE_MAX = 1;
	public const int QUEST_APPEAR_BATTLE_MAX = 4;
	public const int QUEST_APPEAR_BATTLE_TIMELY_MAX = 3;
	/// <summary>
	/// Quest categories run 0 to 16 with QUEST_CATEGORY_MAX 17 as the count.
	/// </summary>
	public const int QUEST_CATEGORY_NONE = 0;
	public const int QUEST_CATEGORY_BONUS = 1;
	public const int QUEST_CATEGORY_PLAYER = 2;
	public const int QUEST_CATEGORY_TOWN_TILE = 3;
	public const int QUEST_CATEGORY_SOCIAL = 4;
	public const int QUEST_CATEGORY_MONSTER = 5;
	public const int QUEST_CATEGORY_PILOT = 6;
	public const int QUEST_CATEGORY_OTHER = 7;
	public const int QUEST_CATEGORY_BATTLE_QUEST = 8;
	public const int QUEST_CATEGORY_BATTLE_SINGLE = 9;
	public const int QUEST_CATEGORY_BATTLE_1ON1 = 10;
	public const int QUEST_CATEGORY_ACTION = 11;
	public const int QUEST_CATEGORY_ACTION_MULTI = 12;
	public const int QUEST_CATEGORY_AWARD = 13;
	public const int QUEST_CATEGORY_PRODUCT = 14;
	public const int QUEST_CATEGORY_BONUS_AREA = 15;
	public const int QUEST_CATEGORY_TUTORIAL_REPLAY = 16;
	public const int QUEST_CATEGORY_MAX = 17;
	/// <summary>
	/// Destinations start at 100 and run to 138 without gaps, 39 values; an array over them is
	/// indexed by value - 100, so HOME 101 lands at slot 1. Starting at 100 keeps them distinct
	/// from QUEST_CATEGORY values 0 to 17.
	/// </summary>
	public const int QUEST_DESTINATION_NONE = 100;
	public const int QUEST_DESTINATION_HOME = 101;
	public const int QUEST_DESTINATION_ACTION = 102;
	public const int QUEST_DESTINATION_GACHA = 103;
	public const int QUEST_DESTINATION_SHOP = 104;
	public const int QUEST_DESTINATION_PROFILE = 105;
	public const int QUEST_DESTINATION_INTERCHANGE = 106;
	public const int QUEST_DESTINATION_ALLIANCE = 107;
	public const int QUEST_DESTINATION_FRIEND = 108;
	public const int QUEST_DESTINATION_BOARD = 109;
	public const int QUEST_DESTINATION_MAIL = 110;
	public const int QUEST_DESTINATION_REPORT = 111;
	public const int QUEST_DESTINATION_RANKING = 112;
	public const int QUEST_DESTINATION_INVENTORY = 113;
	public const int QUEST_DESTINATION_PRESENT = 114;
	public const int QUEST_DESTINATION_UNIT = 115;
	public const int QUEST_DESTINATION_COMPOSITION = 116;
	public const int QUEST_DESTINATION_INDIVIDUAL = 117;
	public const int QUEST_DESTINATION_USUAL = 118;
	public const int QUEST_DESTINATION_WAR = 119;
	public const int QUEST_DESTINATION_QUEST = 120;
	public const int QUEST_DESTINATION_ARENA = 121;
	public const int QUEST_DESTINATION_MARKET = 122;
	public const int QUEST_DESTINATION_EVENT_RAID = 123;
	public const int QUEST_DESTINATION_COMPOSITION_MGROW = 124;
	public const int QUEST_DESTINATION_COMPOSITION_MLEARN = 125;
	public const int QUEST_DESTINATION_COMPOSITION_PGROW = 126;
	public const int QUEST_DESTINATION_COMPOSITION_SGROW = 127;
	public const int QUEST_DESTINATION_INVENTORY_TILE = 128;
	public const int QUEST_DESTINATION_UNIT_MS = 129;
	public const int QUEST_DESTINATION_UNIT_PILOT = 130;
	public const int QUEST_DESTINATION_UNIT_SUPPORT = 131;
	public const int QUEST_DESTINATION_INVENTORY_CARD = 132;
	public const int QUEST_DESTINATION_WAR_SELECT = 133;
	public const int QUEST_DESTINATION_ARENA_PRACTICE = 134;
	public const int QUEST_DESTINATION_EVENT_ALLIANCE_RAID = 135;
	public const int QUEST_DESTINATION_CARD_ALBUM = 136;
	public const int QUEST_DESTINATION_BATTLE_QUICK = 137;
	public const int QUEST_DESTINATION_SOCIAL_MAP_ALLIANCE = 138;
	/// <summary>
	/// Quest types 3 and 4 are the bingo quests, while CAMPAIGN_TYPE numbers the same bingo kinds 7
	/// and 8, so the two cannot be compared directly.
	/// </summary>
	public const int QUEST_TYPE_NORMAL = 0;
	public const int QUEST_TYPE_BATTLE = 1;
	public const int QUEST_TYPE_BATTLE_EVENT = 2;
	public const int QUEST_TYPE_BINGO_PERSONAL = 3;
	public const int QUEST_TYPE_BINGO_ALLIANCE = 4;
	/// <summary>
	/// Prize flags: 0 not received, 1 received, 2 received by force; any non-zero value means the
	/// prize has been handed out.
	/// </summary>
	public const int QUEST_PRIZE_FLAG_NOT_RECEIVE = 0;
	public const int QUEST_PRIZE_FLAG_RECEIVED = 1;
	public const int QUEST_PRIZE_FLAG_RECEIVED_FORCE = 2;
	/// <summary>
	/// Prize slots are zero-based, 0 to 3, with QUEST_PRIZE_IDX_NUM 4 as the count.
	/// </summary>
	public const int QUEST_PRIZE_IDX_1ST = 0;
	public const int QUEST_PRIZE_IDX_2ND = 1;
	public const int QUEST_PRIZE_IDX_3RD = 2;
	public const int QUEST_PRIZE_IDX_4TH = 3;
	public const int QUEST_PRIZE_IDX_NUM = 4;
	/// <summary>
	/// Campaign types run 0 to 8 with CAMPAIGN_TYPE_MAX 9 as the count.
	/// </summary>
	public const int CAMPAIGN_TYPE_NONE = 0;
	public const int CAMPAIGN_TYPE_QUEST = 1;
	public const int CAMPAIGN_TYPE_KEEP = 2;
	public const int CAMPAIGN_TYPE_DAILY = 3;
	public const int CAMPAIGN_TYPE_ALLIANCE = 4;
	public const int CAMPAIGN_TYPE_BATTLE = 5;
	public const int CAMPAIGN_TYPE_BATTLE_TIMELY = 6;
	public const int CAMPAIGN_TYPE_BINGO_PERSONAL = 7;
	public const int CAMPAIGN_TYPE_BINGO_ALLIANCE = 8;
	public const int CAMPAIGN_TYPE_MAX = 9;
	/// <summary>
	/// Image type 0 shows no campaign image; the season values 2 to 5 run spring, summer, autumn,
	/// winter.
	/// </summary>
	public const int CAMPAIGN_IMAGE_TYPE_NONE = 0;
	public const int CAMPAIGN_IMAGE_TYPE_BONUS = 1;
	public const int CAMPAIGN_IMAGE_TYPE_SEASON_SPRING = 2;
	public const int CAMPAIGN_IMAGE_TYPE_SEASON_SUMMER = 3;
	public const int CAMPAIGN_IMAGE_TYPE_SEASON_AUTUM = 4;
	public const int CAMPAIGN_IMAGE_TYPE_SEASON_WINTER = 5;
	public const int CAMPAIGN_IMAGE_TYPE_CHRISTMAS = 6;
	/// <summary>
	/// Report type ALL is 0, so an unset report filter shows both attack and defense reports.
	/// </summary>
	public const int REPORT_TYPE_ALL = 0;
	public const int REPORT_TYPE_ATTACK = 1;
	public const int REPORT_TYPE_DEFENSE = 2;
	public const int REPORT_FILTER_PERSONAL = 0;
	public const int REPORT_FILTER_ALLIANCE = 1;
	public const int REPORT_WAR_FOCUS_PERSONAL = 0;
	public const int REPORT_WAR_FOCUS_ALLIANCE = 1;
	/// <summary>
	/// RANKING_TARGET and RANKING_TYPE both give the alliance 0, but RANKING_TARGET_PERSONAL is 1
	/// while the personal types run 1 to 4, so a target is not a type.
	/// </summary>
	public const int RANKING_TARGET_ALLIANCE = 0;
	public const int RANKING_TARGET_PERSONAL = 1;
	public const int RANKING_TYPE_ALLIANCE = 0;
	public const int RANKING_TYPE_PERSONAL_TOTAL = 1;
	public const int RANKING_TYPE_PERSONAL_ATTACK = 2;
	public const int RANKING_TYPE_PERSONAL_DEFENSE = 3;
	public const int RANKING_TYPE_PERSONAL_DEFEAT = 4;
	/// <summary>
	/// Ranking categories are 0 to 2 and focus values are 0 to 2 with RANKING_FOCUS_MAX 3 as the
	/// count.
	/// </summary>
	public const int RANKING_CATEGORY_REALTIME = 0;
	public const int RANKING_CATEGORY_BATTLE = 1;
	public const int RANKING_CATEGORY_TOTAL = 2;
	public const int RANKING_FOCUS_ALL = 0;
	public const int RANKING_FOCUS_ALLIANCE = 1;
	public const int RANKING_FOCUS_FRIEND = 2;
	public const int RANKING_FOCUS_MAX = 3;
	/// <summary>
	/// Up to 10 bids; the rarity filter's ALL value 99 lies above every rarity from 0 to RARITY_MAX
	/// 5, so it cannot be taken for a real rarity.
	/// </summary>
	public const int AUCTION_BID_MAX = 10;
	public const int AUCTION_FILTER_COLOR_ALL = 99;
	public const int AUCTION_FILTER_RARITY_ALL = 99;
	/// <summary>
	/// Sort types run 0 to 12 and sort order is 0 ascending or 1 descending, so an unset pair sorts
	/// by deadline ascending.
	/// </summary>
	public const int AUCTION_SORT_TYPE_DEADLINE_TM = 0;
	public const int AUCTION_SORT_TYPE_RARITY = 1;
	public const int AUCTION_SORT_TYPE_START_PRICE = 2;
	public const int AUCTION_SORT_TYPE_BID_NUM = 3;
	public const int AUCTION_SORT_TYPE_LEVEL = 4;
	public const int AUCTION_SORT_TYPE_COST = 5;
	public const int AUCTION_SORT_TYPE_SKILL_LEVEL = 6;
	public const int AUCTION_SORT_TYPE_ATTACK_NEAR = 7;
	public const int AUCTION_SORT_TYPE_ATTACK_FAR = 8;
	public const int AUCTION_SORT_TYPE_DEFENSE = 9;
	public const int AUCTION_SORT_TYPE_AGILITY = 10;
	public const int AUCTION_SORT_TYPE_INTELLI = 11;
	public const int AUCTION_SORT_TYPE_SIEGE = 12;
	public const int AUCTION_SORT_ORDER_ASC = 0;
	public const int AUCTION_SORT_ORDER_DESC = 1;
	public const int AUCTION_SOLD_OUT = 1;
	/// <summary>
	/// Bid states go none, bidding, knocked down, paid back as 0 to 3.
	/// </summary>
	public const int AUCTION_BID_STATE_NONE = 0;
	public const int AUCTION_BID_STATE_BIDDING = 1;
	public const int AUCTION_BID_STATE_KNOCK_DOWN = 2;
	public const int AUCTION_BID_STATE_PAYBACK = 3;
	/// <summary>
	/// The minimum bid is 10.
	/// </summary>
	public const int AUCTION_MINIMUM_BID_PRICE = 10;
	/// <summary>
	/// DP log types mirror CP_LOG_TYPE with NONE 0 added; the invalid auction id -1 lies below any
	/// auction id of 0 or more.
	/// </summary>
	public const int DP_LOG_TYPE_NONE = 0;
	public const int DP_LOG_TYPE_CHARGE = 1;
	public const int DP_LOG_TYPE_USE = 2;
	public const int DP_LOG_INVALID_AUCTION_ID = -1;
	public const int DP_CODE_AUCTION_SELL = 9000010;
	public const int DP_CODE_AUCTION_BUY = 9000020;
	public const int DP_CODE_AUCTION_PAYBACK = 9000030;
	public const int DP_CODE_GACHA = 5000000;
	/// <summary>
	/// Supporter, monster and pilot holding limits start at 150 each; the card depot starts at 100
	/// and the mix screen shows 200 present-box cards.
	/// </summary>
	public const int SUPPORTER_HOLD_DEFAULT_NUM = 150;
	public const int MONSTER_HOLD_DEFAULT_NUM = 150;
	public const int PILOT_HOLD_DEFAULT_NUM = 150;
	public const int CARD_DEPOT_DEFAULT_MAX = 100;
	public const int MIX_PRESENTBOX_CARD_VIEW_NUM = 200;
	/// <summary>
	/// Deletion is a 0 or 1 flag, so a row never marked reads as not deleted.
	/// </summary>
	public const int DELETE_FLAG_NOT_DELETED = 0;
	public const int DELETE_FLAG_DELETED = 1;
	public const int TOWNTILE_INIT_CASTLE_BASE = 100000;
	/// <summary>
	/// Town tile groups run 0 to 88 without gaps, with NONE at 0.
	/// </summary>
	public const int TOWN_TILE_GROUP_NONE = 0;
	public const int TOWN_TILE_GROUP_HOUSE = 1;
	public const int TOWN_TILE_GROUP_IRON = 2;
	public const int TOWN_TILE_GROUP_OIL = 3;
	public const int TOWN_TILE_GROUP_STORAGE = 4;
	public const int TOWN_TILE_GROUP_MARKET = 5;
	public const int TOWN_TILE_GROUP_CASTLE = 6;
	public const int TOWN_TILE_GROUP_DOCK = 7;
	public const int TOWN_TILE_GROUP_BARRACK = 8;
	public const int TOWN_TILE_GROUP_REPAIR = 9;
	public const int TOWN_TILE_GROUP_HOSPITAL = 10;
	public const int TOWN_TILE_GROUP_RADAR = 11;
	public const int TOWN_TILE_GROUP_ATTACK_UP_ALL = 12;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_ALL = 13;
	public const int TOWN_TILE_GROUP_COST_UP = 14;
	/// <summary>
	/// The colour blocks follow BLUE, GREEN, LIGHT_BLUE, PURPLISH_RED, BLACK, RED, ORANGE, PURPLE,
	/// colour index c from 0 to 7: research groups are 15 + c and base groups are 23 + c, so
	/// RESEARCH_RED is 15 + 5 = 20 and BASE_PURPLE is 23 + 7 = 30. This eight-colour order differs
	/// from ATTR_COLOR's four.
	/// </summary>
	public const int TOWN_TILE_GROUP_RESEARCH_BLUE = 15;
	public const int TOWN_TILE_GROUP_RESEARCH_GREEN = 16;
	public const int TOWN_TILE_GROUP_RESEARCH_LIGHT_BLUE = 17;
	public const int TOWN_TILE_GROUP_RESEARCH_PURPLISH_RED = 18;
	public const int TOWN_TILE_GROUP_RESEARCH_BLACK = 19;
	public const int TOWN_TILE_GROUP_RESEARCH_RED = 20;
	public const int TOWN_TILE_GROUP_RESEARCH_ORANGE = 21;
	public const int TOWN_TILE_GROUP_RESEARCH_PURPLE = 22;
	public const int TOWN_TILE_GROUP_BASE_BLUE = 23;
	public const int TOWN_TILE_GROUP_BASE_GREEN = 24;
	public const int TOWN_TILE_GROUP_BASE_LIGHT_BLUE = 25;
	public const int TOWN_TILE_GROUP_BASE_PURPLISH_RED = 26;
	public const int TOWN_TILE_GROUP_BASE_BLACK = 27;
	public const int TOWN_TILE_GROUP_BASE_RED = 28;
	public const int TOWN_TILE_GROUP_BASE_ORANGE = 29;
	public const int TOWN_TILE_GROUP_BASE_PURPLE = 30;
	/// <summary>
	/// Stat-up groups take five per colour in ATTACK_NEAR, ATTACK_FAR, DEFENSE, AGILITY, SIEGE
	/// order, stat index s from 0 to 4, so the group is 31 + 5 × c + s: ATTACK_NEAR_UP_RED is 31 +
	/// 25 + 0 = 56 and SIEGE_UP_PURPLE is 31 + 35 + 4 = 70.
	/// </summary>
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_BLUE = 31;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_BLUE = 32;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_BLUE = 33;
	public const int TOWN_TILE_GROUP_AGILITY_UP_BLUE = 34;
	public const int TOWN_TILE_GROUP_SIEGE_UP_BLUE = 35;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_GREEN = 36;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_GREEN = 37;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_GREEN = 38;
	public const int TOWN_TILE_GROUP_AGILITY_UP_GREEN = 39;
	public const int TOWN_TILE_GROUP_SIEGE_UP_GREEN = 40;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_LIGHT_BLUE = 41;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_LIGHT_BLUE = 42;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_LIGHT_BLUE = 43;
	public const int TOWN_TILE_GROUP_AGILITY_UP_LIGHT_BLUE = 44;
	public const int TOWN_TILE_GROUP_SIEGE_UP_LIGHT_BLUE = 45;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_PURPLISH_RED = 46;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_PURPLISH_RED = 47;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_PURPLISH_RED = 48;
	public const int TOWN_TILE_GROUP_AGILITY_UP_PURPLISH_RED = 49;
	public const int TOWN_TILE_GROUP_SIEGE_UP_PURPLISH_RED = 50;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_BLACK = 51;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_BLACK = 52;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_BLACK = 53;
	public const int TOWN_TILE_GROUP_AGILITY_UP_BLACK = 54;
	public const int TOWN_TILE_GROUP_SIEGE_UP_BLACK = 55;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_RED = 56;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_RED = 57;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_RED = 58;
	public const int TOWN_TILE_GROUP_AGILITY_UP_RED = 59;
	public const int TOWN_TILE_GROUP_SIEGE_UP_RED = 60;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_ORANGE = 61;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_ORANGE = 62;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_ORANGE = 63;
	public const int TOWN_TILE_GROUP_AGILITY_UP_ORANGE = 64;
	public const int TOWN_TILE_GROUP_SIEGE_UP_ORANGE = 65;
	public const int TOWN_TILE_GROUP_ATTACK_NEAR_UP_PURPLE = 66;
	public const int TOWN_TILE_GROUP_ATTACK_FAR_UP_PURPLE = 67;
	public const int TOWN_TILE_GROUP_DEFENSE_UP_PURPLE = 68;
	public const int TOWN_TILE_GROUP_AGILITY_UP_PURPLE = 69;
	public const int TOWN_TILE_GROUP_SIEGE_UP_PURPLE = 70;
	public const int TOWN_TILE_GROUP_BUILDING = 71;
	public const int TOWN_TILE_GROUP_ITEM_FACTORY = 72;
	public const int TOWN_TILE_GROUP_SHOP = 73;
	public const int TOWN_TILE_GROUP_BANK = 74;
	public const int TOWN_TILE_GROUP_SHOPPING_MALL = 75;
	public const int TOWN_TILE_GROUP_CASINO = 76;
	public const int TOWN_TILE_GROUP_FARM = 77;
	public const int TOWN_TILE_GROUP_FIXED = 78;
	public const int TOWN_TILE_GROUP_TILE_SCHE_RESERVE_UP = 79;
	/// <summary>
	/// Monument groups follow ATTR_COLOR order, so each is 80 plus the colour: ATTR_COLOR_AQUA 2
	/// gives 82.
	/// </summary>
	public const int TOWN_TILE_GROUP_MONUMENT_SEASONWIN_BLUE = 80;
	public const int TOWN_TILE_GROUP_MONUMENT_SEASONWIN_GREEN = 81;
	public const int TOWN_TILE_GROUP_MONUMENT_SEASONWIN_AQUA = 82;
	public const int TOWN_TILE_GROUP_MONUMENT_SEASONWIN_PURPLE = 83;
	/// <summary>
	/// The short variants keep the HOUSE, IRON, OIL order of groups 1 to 3, each 83 higher: HOUSE 1
	/// becomes HOUSE_SHORT 84 and OIL 3 becomes OIL_SHORT 86.
	/// </summary>
	public const int TOWN_TILE_GROUP_HOUSE_SHORT = 84;
	public const int TOWN_TILE_GROUP_IRON_SHORT = 85;
	public const int TOWN_TILE_GROUP_OIL_SHORT = 86;
	public const int TOWN_TILE_GROUP_P_ESP_UP = 87;
	public const int TOWN_TILE_GROUP_ANTAINER = 88;
	/// <summary>
	/// Value type selects how an effect value is shown: 0 none, then value, percent, time and
	/// string as 1 to 4.
	/// </summary>
	public const int TILE_EFFECT_VALUE_TYPE_NONE = 0;
	public const int TILE_EFFECT_VALUE_TYPE_VALUE = 1;		// ◆そのまま(絶対値)
	public const int TILE_EFFECT_VALUE_TYPE_PERCENT = 2;	// ◆％表示
	public const int TILE_EFFECT_VALUE_TYPE_TIME = 3;
	public const int TILE_EFFECT_VALUE_TYPE_STRING = 4;
	/// <summary>
	/// Album types run 0 to 8 with no count member.
	/// </summary>
	public const int ALBUM_TYPE_MONSTER = 0;
	public const int ALBUM_TYPE_ITEM = 1;
	public const int ALBUM_TYPE_AWARD = 2;
	public const int ALBUM_TYPE_ACTPLAY_JOB = 3;
	public const int ALBUM_TYPE_USE_CP = 4;
	public const int ALBUM_TYPE_QUEST = 5;
	public const int ALBUM_TYPE_COMMANDER = 6;
	public const int ALBUM_TYPE_SUPPORTER = 7;
	public const int ALBUM_TYPE_PILOT = 8;
	/// <summary>
	/// Grades rise from NONE 0 to RAINBOW 4, so a comparison such as grade &gt;= AWARD_GRADE_SILVER
	/// accepts silver, gold and rainbow.
	/// </summary>
	public const int AWARD_GRADE_NONE = 0;
	public const int AWARD_GRADE_BRONZE = 1;
	public const int AWARD_GRADE_SILVER = 2;
	public const int AWARD_GRADE_GOLD = 3;
	public const int AWARD_GRADE_RAINBOW = 4;
	/// <summary>
	/// Room states run none, waiting, playing, complete, delete, user disconnect as 0 to 5.
	/// </summary>
	public const int ACTPLAY_ROOM_STATE_NONE = 0;
	public const int ACTPLAY_ROOM_STATE_WAITING = 1;
	public const int ACTPLAY_ROOM_STATE_PLAYING = 2;
	public const int ACTPLAY_ROOM_STATE_COMPLETE = 3;
	public const int ACTPLAY_ROOM_STATE_DELETE = 4;
	public const int ACTPLAY_ROOM_STATE_USER_DISCONNECT = 5;
	/// <summary>
	/// If each battle attack spends STAMINA_USE_BATTLE_ATK, a default 100 covers 100 / 100 = 1
	/// attack and the maximum of 300 covers 3.
	/// </summary>
	public const int STAMINA_VAL_DEFAULT = 100;
	public const int STAMINA_WAIT_VAL_MAX = 300;
	public const int STAMINA_UNIT_VAL_MAX = 300;
	public const int STAMINA_USE_BATTLE_ATK = 100;
	public const int STAMINA_PARAM_PENALTY = 100;
	public const int ACTPLAY_STAGE_ID_NONE = 0;		// ◆セレクト画面で選択ステージ無し
	/// <summary>
	/// Alliance report types run 0 to 12 without gaps.
	/// </summary>
	public const int ALLIANCE_REPORT_TYPE_NONE = 0;
	public const int ALLIANCE_REPORT_TYPE_JOIN_ACCEPT = 1;
	public const int ALLIANCE_REPORT_TYPE_ADMIT_ACCEPT = 2;
	public const int ALLIANCE_REPORT_TYPE_LEAVE_ACCEPT = 3;
	public const int ALLIANCE_REPORT_TYPE_BANISH = 4;
	public const int ALLIANCE_REPORT_TYPE_BREAKAWAY = 5;
	public const int ALLIANCE_REPORT_TYPE_OWN_BREAKAWAY = 6;
	public const int ALLIANCE_REPORT_TYPE_LEADER_CHANGE = 7;
	public const int ALLIANCE_REPORT_TYPE_SUBLEADER_SET = 8;
	public const int ALLIANCE_REPORT_TYPE_SUBLEADER_UNSET = 9;
	public const int ALLIANCE_REPORT_TYPE_STRING = 10;
	public const int ALLIANCE_REPORT_TYPE_INVITE_ACCEPT = 11;		// ◆勧誘承認
	public const int ALLIANCE_REPORT_TYPE_BANISH_TARGET = 12;		// ◆キックされた（キックした人のレポートに出力される）
	/// <summary>
	/// Alliance states run 0 to 5; NONE 0 means no request and no membership.
	/// </summary>
	public const int ALLIANCE_STATE_NONE = 0;
	public const int ALLIANCE_STATE_JOIN_REQ = 1;
	public const int ALLIANCE_STATE_JOIN_REQ_OTHER = 2;
	public const int ALLIANCE_STATE_BELONG = 3;
	public const int ALLIANCE_STATE_BELONG_OTHER = 4;
	public const int ALLIANCE_STATE_INVITE_REQ = 5;		// ◆勧誘要求中
	/// <summary>
	/// Recruit settings run refusal 0, welcome 1, free 2; invite settings have only refusal 0 and
	/// accept 1.
	/// </summary>
	public const int ALLIANCE_RECRUIT_REFUSAL = 0;
	public const int ALLIANCE_RECRUIT_WELCOME = 1;
	public const int ALLIANCE_RECRUIT_FREE = 2;
	public const int ALLIANCE_INVITE_REFUSAL = 0;		// ◆拒否
	public const int ALLIANCE_INVITE_ACCEPT = 1;		// ◆自動承認
	/// <summary>
	/// Role 0 is no role, so ordinary members and users outside an alliance both read as 0.
	/// </summary>
	public const int ALLIANCE_ROLE_NONE = 0;
	public const int ALLIANCE_ROLE_LEADER = 1;
	public const int ALLIANCE_ROLE_SUBLEADER = 2;
	/// <summary>
	/// Command types run 0 to 4 with ALLIANCE_COMMAND_TYPE_NUM 5 as the count; arrays sized by NUM
	/// hold one entry per command.
	/// </summary>
	public const int ALLIANCE_COMMAND_TYPE_CHANGE_LEADER = 0;
	public const int ALLIANCE_COMMAND_TYPE_LEAVE = 1;
	public const int ALLIANCE_COMMAND_TYPE_KICK_MEMBER = 2;
	public const int ALLIANCE_COMMAND_TYPE_SET_SUBLEADER = 3;
	public const int ALLIANCE_COMMAND_TYPE_CLEAR_SUBLEADER = 4;
	public const int ALLIANCE_COMMAND_TYPE_NUM = 5;		// ◆必ず末尾に追加
	/// <summary>
	/// Request types run join 0, leave 1, invite 2.
	/// </summary>
	public const int ALLIANCE_REQ_TYPE_JOIN = 0;
	public const int ALLIANCE_REQ_TYPE_LEAVE = 1;
	public const int ALLIANCE_REQ_TYPE_INVITE = 2;
	/// <summary>
	/// Board subjects are capped at 64 and bodies at 500.
	/// </summary>
	public const int BBS_SUBJECT_MAX = 64;
	public const int BBS_MESSAGE_BODY_MAX = 500;
	/// <summary>
	/// Action skill categories: 0 none, 1 fight, 2 shooting.
	/// </summary>
	public const int ACTPLAY_SKILL_CATEGORY_NONE = 0;
	public const int ACTPLAY_SKILL_CATEGORY_FIGHT = 1;
	public const int ACTPLAY_SKILL_CATEGORY_SHOOTING = 2;
	/// <summary>
	/// Stage type SPACE is 0, so an unset stage type reads as space.
	/// </summary>
	public const int ACTPLAY_STAGE_TYPE_SPACE = 0;
	public const int ACTPLAY_STAGE_TYPE_GROUND = 1;	// PCの陸陸用
	/// <summary>
	/// Stage flags are bits: SPACE is bit 0 and GROUND bit 1, tested with (flags &amp;
	/// ACTPLAY_USE_STAGE_FLAGS_GROUND) != 0. ALL 0x0F sets bits 0 to 3, so it passes both tests and
	/// also carries bits 0x04 and 0x08, which have no names here.
	/// </summary>
	public const int ACTPLAY_USE_STAGE_FLAGS_ALL = 0x0F;	// 全解放
	public const int ACTPLAY_USE_STAGE_FLAGS_SPACE = 0x01;	// 宇宙まで解放
	public const int ACTPLAY_USE_STAGE_FLAGS_GROUND = 0x02;	// 地上まで解放
	public const int USER_NAME_MIN_LENGTH = 1;		// ◆ユーザ名、アライアンス名の最小文字数、バイト数
	public const int FIELD_NAME_MAX_LENGTH = 10;		// ◆ユーザ名、アライアンス名の最大文字数、バイト数（国名、部隊名用）
	/// <summary>
	/// Resurrection methods: 0 none, 1 CP, 2 potion.
	/// </summary>
	public const int ACTPLAY_RESURRECTION_METHOD_NONE = 0;
	public const int ACTPLAY_RESURRECTION_METHOD_CP = 1;
	public const int ACTPLAY_RESURRECTION_METHOD_POTION = 2;
	/// <summary>
	/// Days run 1 to 20, and 5 columns by 4 rows is also 20 cells. If days fill rows of
	/// STAMP_CELL_X_MAX, day d sits at x = (d - 1) % 5 and y = (d - 1) / 5, so day 7 lands at x 1,
	/// y 1; STAMP_DAY_NONE 0 falls outside the grid.
	/// </summary>
	public const int STAMP_DAY_NONE = 0;
	public const int STAMP_DAY_MIN = 1;
	public const int STAMP_DAY_MAX = 20;
	public const int STAMP_CELL_X_MAX = 5;
	public const int STAMP_CELL_Y_MAX = 4;
	public const int LOGIN_STAMP_ID_LOGIN_BONUS = 10002;		// ◆ログイン連続のIDプライズ
	/// <summary>
	/// Colours run 0 to 7 with COLOR_MAX 8 as the count; they are a separate numbering from
	/// ATTR_COLOR, where green is 1 as here but blue is 0, not 2.
	/// </summary>
	public const int COLOR_WHITE = 0;
	public const int COLOR_GREEN = 1;
	public const int COLOR_BLUE = 2;
	public const int COLOR_YELLOW = 3;
	public const int COLOR_GOLD = 4;
	public const int COLOR_ORANGE = 5;
	public const int COLOR_RED = 6;
	public const int COLOR_LIGHT_BLUE = 7;
	public const int COLOR_MAX = 8;
	/// <summary>
	/// Item category 0 is none, then consume 1 and commander 2.
	/// </summary>
	public const int ITEM_CATEGORY_NONE = 0;
	public const int ITEM_CATEGORY_CONSUME = 1;
	public const int ITEM_CATEGORY_COMMANDER = 2;
	/// <summary>
	/// Consume item types run 0 to 2; INVENTORY_FILTER_CONSUME is the type plus one, so SHOP_GOODS
	/// 2 filters as 3 and filter 0 means all.
	/// </summary>
	public const int CONSUME_ITEM_TYPE_MATERIAL = 0;
	public const int CONSUME_ITEM_TYPE_AREA_OPEN = 1;
	public const int CONSUME_ITEM_TYPE_SHOP_GOODS = 2;
	/// <summary>
	/// Feed categories run 0 to 8 with FEED_CATEGORY_NUM 9 as the count.
	/// </summary>
	public const int FEED_CATEGORY_NONE = 0;
	public const int FEED_CATEGORY_ACTION = 1;
	public const int FEED_CATEGORY_GROW = 2;
	public const int FEED_CATEGORY_BATTLE = 3;
	public const int FEED_CATEGORY_ALLIANCE = 4;
	public const int FEED_CATEGORY_UNIT = 5;
	public const int FEED_CATEGORY_TOWN = 6;
	public const int FEED_CATEGORY_BEGINNER = 7;
	public const int FEED_CATEGORY_SLEEP = 8;
	public const int FEED_CATEGORY_NUM = 9;
	/// <summary>
	/// Battle event type 0 is none; the two siege events are 1 and 2.
	/// </summary>
	public const int BATTLEEVENT_TYPE_NONE = 0;
	public const int BATTLEEVENT_TYPE_SIEGE_DOOM = 1;
	public const int BATTLEEVENT_TYPE_SIEGE_CASTLE = 2;
	/// <summary>
	/// Each mix accepts at most 10 added cards of the given kind.
	/// </summary>
	public const int SKILL_MIX_ADD_MONSTER_LIMIT_NUM = 10;
	public const int SKILL_MIX_ADD_PILOT_LIMIT_NUM = 10;
	public const int SUPPORTER_MIX_ADD_SUPPORTER_LIMIT_NUM = 10;
	/// <summary>
	/// NPC unit types run 0 to 11; the four tower sizes 1 to 4 map to FIELDMAP_TYPE by adding 5.
	/// </summary>
	public const int NPC_UNIT_TYPE_FIELD = 0;
	public const int NPC_UNIT_TYPE_TOWER_S = 1;
	public const int NPC_UNIT_TYPE_TOWER_M = 2;
	public const int NPC_UNIT_TYPE_TOWER_L = 3;
	public const int NPC_UNIT_TYPE_TOWER_IMP = 4;
	public const int NPC_UNIT_TYPE_RUIN = 5;
	public const int NPC_UNIT_TYPE_RUIN_EVENT = 6;
	public const int NPC_UNIT_TYPE_RAID_EVENT = 7;			// ◆戦闘しないイベント
	public const int NPC_UNIT_TYPE_ARENA_EVENT = 8;		// ◆戦闘しないイベント
	public const int NPC_UNIT_TYPE_ARENA_PRACTICE = 9;	// ◆戦闘しない練習場
	public const int NPC_UNIT_TYPE_RUIN_TUTORIAL = 10;	// ◆戦闘しないチュートリアル(遺跡変わり)
	public const int NPC_UNIT_TYPE_RAID_EVENT_AL = 11;		// ◆戦闘しない同盟戦イベント
	/// <summary>
	/// Hint type 0 is none; normal and event are 1 and 2.
	/// </summary>
	public const int RUIN_HINT_TYPE_NONE = 0;
	public const int RUIN_HINT_TYPE_NORMAL = 1;
	public const int RUIN_HINT_TYPE_EVENT = 2;
	/// <summary>
	/// Pilot levels run 1 to 99 like monster levels, and pilot life is capped at 100.
	/// </summary>
	public const int PILOT_LEVEL_MIN = 1;
	public const int PILOT_LEVEL_MAX = 99;
	public const int PILOT_LIFE_MAX = 100;
	/// <summary>
	/// Deck slots are numbered row × 3 + column, front row 0 and back row 1, column left 0 to right
	/// 2: BACK_CENTER is 1 × 3 + 1 = 4. SBR_MONS_INDECK_IDX uses the same 0 to 5 numbering.
	/// </summary>
	public const int SBR_DECK_POSITION_FRONT_LEFT = 0;
	public const int SBR_DECK_POSITION_FRONT_CENTER = 1;
	public const int SBR_DECK_POSITION_FRONT_RIGHT = 2;
	public const int SBR_DECK_POSITION_BACK_LEFT = 3;
	public const int SBR_DECK_POSITION_BACK_CENTER = 4;
	public const int SBR_DECK_POSITION_BACK_RIGHT = 5;
	public const int SBR_DECK_POSITION_MAX = 6;
	/// <summary>
	/// Six monsters per unit matches the six deck slots, SBR_DECK_POSITION_MAX.
	/// </summary>
	public const int SBR_MONSTER_IN_UNIT_NUM = 6;
	/// <summary>
	/// Each mask is 1 shifted left by its deck position: BACK_LEFT is position 3, so 1 &lt;&lt; 3 =
	/// 0x08. The front row is 0x01 | 0x02 | 0x04 = 0x07, the back row 0x38, and all six slots 0x3F.
	/// </summary>
	public const int DECK_POS_MASK_FRONT_LEFT = 0x01;
	public const int DECK_POS_MASK_FRONT_CENTER = 0x02;
	public const int DECK_POS_MASK_FRONT_RIGHT = 0x04;
	public const int DECK_POS_MASK_BACK_LEFT = 0x08;
	public const int DECK_POS_MASK_BACK_CENTER = 0x10;
	public const int DECK_POS_MASK_BACK_RIGHT = 0x20;
	/// <summary>
	/// Pilot states follow MONSTER_STATE's numbering, with RIDE in the slot monsters call UNIT.
	/// </summary>
	public const int PILOT_STATE_WAIT = 0;
	public const int PILOT_STATE_RIDE = 1;
	public const int PILOT_STATE_AUCTION = 2;
	public const int PILOT_STATE_PRESENT = 3;
	/// <summary>
	/// Lock type 0 is unlocked, so a unit never marked stays unlocked.
	/// </summary>
	public const int UNIT_LOCKTYPE_UNLOCKED = 0;
	public const int UNIT_LOCKTYPE_LOCKED = 1;
	/// <summary>
	/// View states run 0 to 8 and number differently from UNIT_STATE: a sortie is 5 here but
	/// UNIT_STATE_BATTLE_SORTIE is 2, so a unit state must be mapped before display.
	/// </summary>
	public const int VIEW_STATE_WAIT = 0;
	public const int VIEW_STATE_RIDE = 1;
	public const int VIEW_STATE_UNIT = 2;
	public const int VIEW_STATE_RECOVER = 3;
	public const int VIEW_STATE_AUCTION = 4;
	public const int VIEW_STATE_BATTLE_SORTIE = 5;
	public const int VIEW_STATE_BATTLE_RETURN = 6;
	public const int VIEW_STATE_BATTLE_REINFORCE = 7;
	public const int VIEW_STATE_LOCKED = 8;
	/// <summary>
	/// Monster sizes put S at 0 and three large forms at 1 to 3, unlike the target-size filters
	/// where S is 2.
	/// </summary>
	public const int MONSTER_SIZE_S = 0;
	public const int MONSTER_SIZE_VL = 1;
	public const int MONSTER_SIZE_HL_NEAR = 2;
	public const int MONSTER_SIZE_HL_FAR = 3;
	/// <summary>
	/// Bonus targets have only the friendly side, 0 single and 1 all.
	/// </summary>
	public const int BONUS_TARGET_FRIENDLY = 0;
	public const int BONUS_TARGET_FRIENDLY_ALL = 1;
	public const int BONUS_TARGET_SUB_NONE = 0;
	public const int BONUS_TARGET_SUB_ROW_ALL = 1;
	public const int BONUS_TARGET_SUB_COLUMN_ALL = 2;
	public const int BONUS_TARGET_SUB_ADJACENT = 3;
	public const int BONUS_TARGET_SUB_ADJACENT_ALL = 4;
	public const int BONUS_TARGET_SUB_CROSS = 5;
	public const int BONUS_TARGET_SUB_CROSS_ALL = 6;
	/// <summary>
	/// Bonus races run ALL 0 and ten races 1 to 10, the same numbers as ABILITY_TARGET_RACE; they
	/// are not the four colour races of SKILL_TARGET_RACE.
	/// </summary>
	public const int BONUS_TARGET_RACE_ALL = 0;
	public const int BONUS_TARGET_RACE_GOLEM = 1;
	public const int BONUS_TARGET_RACE_ENTOMON = 2;
	public const int BONUS_TARGET_RACE_FAERIE = 3;
	public const int BONUS_TARGET_RACE_SKELEDRONE = 4;
	public const int BONUS_TARGET_RACE_MAGISTREL = 5;
	public const int BONUS_TARGET_RACE_COLOSSI = 6;
	public const int BONUS_TARGET_RACE_CHIMAERA = 7;
	public const int BONUS_TARGET_RACE_BEAST = 8;
	public const int BONUS_TARGET_RACE_DRAKUL = 9;
	public const int BONUS_TARGET_RACE_IMPERION = 10;
	public const int BONUS_TARGET_RANGE_ALL = 0;
	public const int BONUS_TARGET_RANGE_FRONT_ALL = 1;	// 前衛全員
	public const int BONUS_TARGET_RANGE_BACK_ALL = 2;	// 後退全員
	public const int BONUS_TARGET_RANGE_LEFT_ALL = 3;	// 左翼全員
	public const int BONUS_TARGET_RANGE_CENTER_ALL = 4;	// 中央全員
	public const int BONUS_TARGET_RANGE_RIGHT_ALL = 5;	// 右翼全員
	public const int BONUS_TARGET_RANGE_FRONT_LEFT = 6;	// 前衛-左
	public const int BONUS_TARGET_RANGE_FRONT_CENTER = 7;	// 前衛-中央
	public const int BONUS_TARGET_RANGE_FRONT_RIGHT = 8;	// 前衛-右
	public const int BONUS_TARGET_RANGE_BACK_LEFT = 9;	// 後退-左
	public const int BONUS_TARGET_RANGE_BACK_CENTER = 10;	// 後退-中央
	public const int BONUS_TARGET_RANGE_BACK_RIGHT = 11;	// 後退-右
	public const int BONUS_TARGET_SIZE_ALL = 0;
	public const int BONUS_TARGET_SIZE_L = 1;
	public const int BONUS_TARGET_SIZE_S = 2;
	/// <summary>
	/// Bonus priorities 0 to 12 equal SKILL_TARGET_PRIORITY of the same name; there are no COST or
	/// DAMAGE entries.
	/// </summary>
	public const int BONUS_TARGET_PRIORITY_RANDOM = 0;
	public const int BONUS_TARGET_PRIORITY_HP_HIGH = 1;
	public const int BONUS_TARGET_PRIORITY_HP_LOW = 2;
	public const int BONUS_TARGET_PRIORITY_ATK_HIGH = 3;
	public const int BONUS_TARGET_PRIORITY_ATK_LOW = 4;
	public const int BONUS_TARGET_PRIORITY_DEF_HIGH = 5;
	public const int BONUS_TARGET_PRIORITY_DEF_LOW = 6;
	public const int BONUS_TARGET_PRIORITY_INT_HIGH = 7;
	public const int BONUS_TARGET_PRIORITY_INT_LOW = 8;
	public const int BONUS_TARGET_PRIORITY_AGI_HIGH = 9;
	public const int BONUS_TARGET_PRIORITY_AGI_LOW = 10;
	public const int BONUS_TARGET_PRIORITY_FRONT = 11;
	public const int BONUS_TARGET_PRIORITY_BACK = 12;
	/// <summary>
	/// Bonus function types run 0 to 14 with BONUS_FUNC_TYPE_NUM 15 as the count.
	/// </summary>
	public const int BONUS_FUNC_TYPE_NONE = 0;
	public const int BONUS_FUNC_TYPE_ATK_UP_NEAR = 1;
	public const int BONUS_FUNC_TYPE_ATK_UP_FAR = 2;
	public const int BONUS_FUNC_TYPE_ATK_UP = 3;
	public const int BONUS_FUNC_TYPE_WEAPON_SP_VALUE_UP = 4;
	public const int BONUS_FUNC_TYPE_WEAPON_SP_RATE_UP = 5;
	public const int BONUS_FUNC_TYPE_DEF_UP = 6;
	public const int BONUS_FUNC_TYPE_AGI_UP = 7;
	public const int BONUS_FUNC_TYPE_SIG_UP = 8;
	public const int BONUS_FUNC_TYPE_DODGE_UP = 9;
	public const int BONUS_FUNC_TYPE_CRI_UP = 10;
	public const int BONUS_FUNC_TYPE_SKILL_RATE_UP_STARTUP = 11;
	public const int BONUS_FUNC_TYPE_SKILL_RATE_UP_ACTIVE = 12;
	public const int BONUS_FUNC_TYPE_SKILL_RATE_UP = 13;
	public const int BONUS_FUNC_TYPE_AFFI_FIELD_UP = 14;
	public const int BONUS_FUNC_TYPE_NUM = 15;
	/// <summary>
	/// Ability races and sizes reuse the numbers of BONUS_TARGET_RACE and BONUS_TARGET_SIZE.
	/// </summary>
	public const int ABILITY_TARGET_RACE_ALL = 0;
	public const int ABILITY_TARGET_RACE_GOLEM = 1;
	public const int ABILITY_TARGET_RACE_ENTOMON = 2;
	public const int ABILITY_TARGET_RACE_FAERIE = 3;
	public const int ABILITY_TARGET_RACE_SKELEDRONE = 4;
	public const int ABILITY_TARGET_RACE_MAGISTREL = 5;
	public const int ABILITY_TARGET_RACE_COLOSSI = 6;
	public const int ABILITY_TARGET_RACE_CHIMAERA = 7;
	public const int ABILITY_TARGET_RACE_BEAST = 8;
	public const int ABILITY_TARGET_RACE_DRAKUL = 9;
	public const int ABILITY_TARGET_RACE_IMPERION = 10;
	public const int ABILITY_TARGET_SIZE_ALL = 0;
	public const int ABILITY_TARGET_SIZE_L = 1;
	public const int ABILITY_TARGET_SIZE_S = 2;
	/// <summary>
	/// Ability functions run 0 to 18 with NONE at 0 and no count member.
	/// </summary>
	public const int ABILITY_FUNC_TYPE_NONE = 0;
	public const int ABILITY_FUNC_TYPE_MONSTER_ATK_NEAR_UP = 1;
	public const int ABILITY_FUNC_TYPE_MONSTER_ATK_FAR_UP = 2;
	public const int ABILITY_FUNC_TYPE_PILOT_DEF_UP = 3;
	public const int ABILITY_FUNC_TYPE_PILOT_INI_UP = 4;
	public const int ABILITY_FUNC_TYPE_PILOT_AGI_UP = 5;
	public const int ABILITY_FUNC_TYPE_MONSTER_SIEGE_UP = 6;
	public const int ABILITY_FUNC_TYPE_DODGE_RATE_UP = 7;
	public const int ABILITY_FUNC_TYPE_CRI_RATE_UP = 8;
	public const int ABILITY_FUNC_TYPE_ENABLE_NEWTYPE = 9;
	public const int ABILITY_FUNC_TYPE_DAMAGE_TO_L_UP = 10;
	public const int ABILITY_FUNC_TYPE_PILOT_EXP_UP = 11;
	public const int ABILITY_FUNC_TYPE_MONSTER_WEAPON_PROB_UP = 12;
	public const int ABILITY_FUNC_TYPE_MONSTER_PARAMALL_UP = 13;
	public const int ABILITY_FUNC_TYPE_DAMAGE_CRI_UP = 14;
	public const int ABILITY_FUNC_TYPE_ENEMY_SKILL_PROB_DOWN = 15;
	public const int ABILITY_FUNC_TYPE_LIFE_RECOVERY_SPEED_UP = 16;
	public const int ABILITY_FUNC_TYPE_MONSTER_ACTIVE_SKILL_PROB_UP = 17;
	public const int ABILITY_FUNC_TYPE_HITRATE_UP = 18;
	/// <summary>
	/// Weapon case 0 is none; the HP and EN cases come in HIGH and LOW pairs.
	/// </summary>
	public const int MONSTER_WEAPON_CASE_NONE = 0;
	public const int MONSTER_WEAPON_CASE_HP_PERCENT_HIGH = 1;
	public const int MONSTER_WEAPON_CASE_HP_PERCENT_LOW = 2;
	public const int MONSTER_WEAPON_CASE_EN_PERCENT_HIGH = 3;
	public const int MONSTER_WEAPON_CASE_EN_PERCENT_LOW = 4;
	public const int MONSTER_WEAPON_CASE_PILOT_NEWTYPE = 5;
	/// <summary>
	/// Weapon phase 0 is none, so a weapon without a phase never matches ALWAYS 1.
	/// </summary>
	public const int MONSTER_WEAPON_PHASE_NONE = 0;
	public const int MONSTER_WEAPON_PHASE_ALWAYS = 1;
	public const int MONSTER_WEAPON_PHASE_START_UP = 2;
	public const int MONSTER_WEAPON_PHASE_TURN_END = 3;
	public const int MONSTER_WEAPON_PHASE_TURN_BETWEEN = 4;
	/// <summary>
	/// Weapon function types run 0 to 19; 1 to 4 split physical or beam by near or far, and 5 and 6
	/// cover each category whole.
	/// </summary>
	public const int MONSTER_WEAPON_FUNC_TYPE_NONE = 0;
	public const int MONSTER_WEAPON_FUNC_TYPE_PHY_NEAR_DAMAGE_DOWN = 1;
	public const int MONSTER_WEAPON_FUNC_TYPE_PHY_FAR_DAMAGE_DOWN = 2;
	public const int MONSTER_WEAPON_FUNC_TYPE_BEAM_NEAR_DAMAGE_DOWN = 3;
	public const int MONSTER_WEAPON_FUNC_TYPE_BEAM_FAR_DAMAGE_DOWN = 4;
	public const int MONSTER_WEAPON_FUNC_TYPE_PHY_DAMAGE_DOWN = 5;
	public const int MONSTER_WEAPON_FUNC_TYPE_BEAM_DAMAGE_DOWN = 6;
	public const int MONSTER_WEAPON_FUNC_TYPE_DAMAGE_DOWN_BY_LOT = 7;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_ATK_NEAR_UP = 8;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_ATK_FAR_UP = 9;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_DEF_UP = 10;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_TEC_UP = 11;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_REA_UP = 12;
	public const int MONSTER_WEAPON_FUNC_TYPE_DODGE_UP = 13;
	public const int MONSTER_WEAPON_FUNC_TYPE_CRI_UP = 14;
	public const int MONSTER_WEAPON_FUNC_TYPE_MONSTER_EXP_UP = 15;
	public const int MONSTER_WEAPON_FUNC_TYPE_PILOT_EXP_UP = 16;
	public const int MONSTER_WEAPON_FUNC_TYPE_HP_RECOVER = 17;
	public const int MONSTER_WEAPON_FUNC_TYPE_ADD_DAMAGE_ENEMY_ALL = 18;
	public const int MONSTER_WEAPON_FUNC_TYPE_HITRATE_UP = 19;
	/// <summary>
	/// Weapon category has physical 0 and beam 1, and type runs near, far, special, skill as 0 to
	/// 3.
	/// </summary>
	public const int MONSTER_WEAPON_CATEGORY_PHYSICAL = 0;
	public const int MONSTER_WEAPON_CATEGORY_BEAM = 1;
	public const int MONSTER_WEAPON_TYPE_NEAR = 0;
	public const int MONSTER_WEAPON_TYPE_FAR = 1;
	public const int MONSTER_WEAPON_TYPE_SPECIAL = 2;
	public const int MONSTER_WEAPON_TYPE_SKILL = 3;
	/// <summary>
	/// Damage types run 0 to 7; see SKILL_KIND for where their numbers match and where they part.
	/// </summary>
	public const int DAMAGE_TYPE_NONE = 0;
	public const int DAMAGE_TYPE_NORMAL = 1;
	public const int DAMAGE_TYPE_PIERCE = 2;
	public const int DAMAGE_TYPE_CLEAVE = 3;
	public const int DAMAGE_TYPE_BOMB_ALL = 4;
	public const int DAMAGE_TYPE_BOMB_CROSS = 5;
	public const int DAMAGE_TYPE_RANGE_ALL = 6;
	public const int DAMAGE_TYPE_ALL = 7;
	/// <summary>
	/// In-deck indexes match SBR_DECK_POSITION, so SBR_MONS_INDECK_IDX_4 is the back-centre slot.
	/// </summary>
	public const int SBR_MONS_INDECK_IDX_0 = 0;
	public const int SBR_MONS_INDECK_IDX_1 = 1;
	public const int SBR_MONS_INDECK_IDX_2 = 2;
	public const int SBR_MONS_INDECK_IDX_3 = 3;
	public const int SBR_MONS_INDECK_IDX_4 = 4;
	public const int SBR_MONS_INDECK_IDX_5 = 5;
	public const int SBR_MONS_INDECK_IDX_NUM = 6;
	/// <summary>
	/// Only 0 to 3 are real colours; OWN 98 and NONE 99 lie outside, so check color &lt; 4 before
	/// indexing a four-colour table. Several groups are this value shifted: SKILL_TARGET_RACE adds
	/// 1, monument tiles add 80, GACHA_TICKET_VIEW_TYPE adds 6 and the supporter cost-up effects
	/// add 48.
	/// </summary>
	public const int ATTR_COLOR_BLUE = 0;
	public const int ATTR_COLOR_GREEN = 1;
	public const int ATTR_COLOR_AQUA = 2;
	public const int ATTR_COLOR_PURPLE = 3;
	public const int ATTR_COLOR_OWN = 98;
	public const int ATTR_COLOR_NONE = 99;
	/// <summary>
	/// Affinity rises from NOT 0 to GOOD 3, so larger numbers mean better terrain fit in
	/// comparisons.
	/// </summary>
	public const int AFFI_FIELD_NOT = 0;
	public const int AFFI_FIELD_WEAK = 1;
	public const int AFFI_FIELD_NORMAL = 2;
	public const int AFFI_FIELD_GOOD = 3;
	/// <summary>
	/// Ground types run 0 to 4 with GROUND_TYPE_NUM 5 as the count; ALL is -1, outside the range,
	/// so test for it before using a ground type as an index.
	/// </summary>
	public const int GROUND_TYPE_PLAIN = 0;
	public const int GROUND_TYPE_DESERT = 1;
	public const int GROUND_TYPE_SNOW = 2;
	public const int GROUND_TYPE_SEA = 3;
	public const int GROUND_TYPE_SPACE = 4;
	public const int GROUND_TYPE_NUM = 5;
	public const int GROUND_TYPE_ALL = -1;
	/// <summary>
	/// Ground views come in five blocks: D 0 to 21, F 22 to 42, W 43 to 61, S 62 to 79, N 80 to
	/// 101, each ending with nine TOWER_IMP views; GROUNDVIEW_TYPE_NUM 102 is the count.
	/// </summary>
	public const int GROUNDVIEW_TYPE_D_PLAIN = 0;
	public const int GROUNDVIEW_TYPE_D_DUNE1 = 1;
	public const int GROUNDVIEW_TYPE_D_DUNE2 = 2;
	public const int GROUNDVIEW_TYPE_D_CACTUS = 3;
	public const int GROUNDVIEW_TYPE_D_GRASS = 4;
	public const int GROUNDVIEW_TYPE_D_PALMTREE = 5;
	public const int GROUNDVIEW_TYPE_D_RIVER = 6;
	public const int GROUNDVIEW_TYPE_D_OASIS = 7;
	public const int GROUNDVIEW_TYPE_D_MOUNTAIN1 = 8;
	public const int GROUNDVIEW_TYPE_D_MOUNTAIN2 = 9;
	public const int GROUNDVIEW_TYPE_D_MOUNTAIN3 = 10;
	public const int GROUNDVIEW_TYPE_D_DEBRIS1 = 11;
	public const int GROUNDVIEW_TYPE_D_DEBRIS2 = 12;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP1 = 13;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP2 = 14;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP3 = 15;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP4 = 16;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP5 = 17;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP6 = 18;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP7 = 19;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP8 = 20;
	public const int GROUNDVIEW_TYPE_D_TOWER_IMP9 = 21;
	public const int GROUNDVIEW_TYPE_F_FOREST1A = 22;
	public const int GROUNDVIEW_TYPE_F_FOREST1B = 23;
	public const int GROUNDVIEW_TYPE_F_FOREST1C = 24;
	public const int GROUNDVIEW_TYPE_F_FOREST2 = 25;
	public const int GROUNDVIEW_TYPE_F_FOREST3 = 26;
	public const int GROUNDVIEW_TYPE_F_FOREST4 = 27;
	public const int GROUNDVIEW_TYPE_F_FOREST5 = 28;
	public const int GROUNDVIEW_TYPE_F_FOREST6 = 29;
	public const int GROUNDVIEW_TYPE_F_POND1 = 30;
	public const int GROUNDVIEW_TYPE_F_HILL1 = 31;
	public const int GROUNDVIEW_TYPE_F_HILL2 = 32;
	public const int GROUNDVIEW_TYPE_F_RIVER = 33;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP1 = 34;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP2 = 35;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP3 = 36;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP4 = 37;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP5 = 38;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP6 = 39;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP7 = 40;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP8 = 41;
	public const int GROUNDVIEW_TYPE_F_TOWER_IMP9 = 42;
	public const int GROUNDVIEW_TYPE_W_WILD1 = 43;
	public const int GROUNDVIEW_TYPE_W_WILD2 = 44;
	public const int GROUNDVIEW_TYPE_W_WILD3 = 45;
	public const int GROUNDVIEW_TYPE_W_WILD4 = 46;
	public const int GROUNDVIEW_TYPE_W_WILD5 = 47;
	public const int GROUNDVIEW_TYPE_W_WILD6 = 48;
	public const int GROUNDVIEW_TYPE_W_WILD7 = 49;
	public const int GROUNDVIEW_TYPE_W_WILD8 = 50;
	public const int GROUNDVIEW_TYPE_W_WILD9 = 51;
	public const int GROUNDVIEW_TYPE_W_RIVER = 52;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP1 = 53;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP2 = 54;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP3 = 55;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP4 = 56;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP5 = 57;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP6 = 58;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP7 = 59;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP8 = 60;
	public const int GROUNDVIEW_TYPE_W_TOWER_IMP9 = 61;
	public const int GROUNDVIEW_TYPE_S_SPACE1 = 62;
	public const int GROUNDVIEW_TYPE_S_SPACE2 = 63;
	public const int GROUNDVIEW_TYPE_S_SPACE3 = 64;
	public const int GROUNDVIEW_TYPE_S_SPACE4 = 65;
	public const int GROUNDVIEW_TYPE_S_SPACE5 = 66;
	public const int GROUNDVIEW_TYPE_S_SPACE6 = 67;
	public const int GROUNDVIEW_TYPE_S_SPACE7 = 68;
	public const int GROUNDVIEW_TYPE_S_SPACE8 = 69;
	public const int GROUNDVIEW_TYPE_S_SPACE9 = 70;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP1 = 71;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP2 = 72;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP3 = 73;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP4 = 74;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP5 = 75;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP6 = 76;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP7 = 77;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP8 = 78;
	public const int GROUNDVIEW_TYPE_S_TOWER_IMP9 = 79;
	public const int GROUNDVIEW_TYPE_N_PLAIN1 = 80;
	public const int GROUNDVIEW_TYPE_N_PLAIN2 = 81;
	public const int GROUNDVIEW_TYPE_N_PLAIN3 = 82;
	public const int GROUNDVIEW_TYPE_N_PLAIN4 = 83;
	public const int GROUNDVIEW_TYPE_N_GRASS1 = 84;
	public const int GROUNDVIEW_TYPE_N_GRASS2 = 85;
	public const int GROUNDVIEW_TYPE_N_RIVER = 86;
	public const int GROUNDVIEW_TYPE_N_OASIS = 87;
	public const int GROUNDVIEW_TYPE_N_MOUNTAIN1 = 88;
	public const int GROUNDVIEW_TYPE_N_MOUNTAIN2 = 89;
	public const int GROUNDVIEW_TYPE_N_MOUNTAIN3 = 90;
	public const int GROUNDVIEW_TYPE_N_DEBRIS1 = 91;
	public const int GROUNDVIEW_TYPE_N_DEBRIS2 = 92;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP1 = 93;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP2 = 94;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP3 = 95;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP4 = 96;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP5 = 97;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP6 = 98;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP7 = 99;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP8 = 100;
	public const int GROUNDVIEW_TYPE_N_TOWER_IMP9 = 101;
	public const int GROUNDVIEW_TYPE_NUM = 102;
	/// <summary>
	/// Three area-open items, equal to TOWNTILE_AREAOPEN_ITEM_IDX_NUM, so those indexes 0 to 2
	/// cover every item.
	/// </summary>
	public const int TOWN_OPEN_AREA_ITEM_MAX = 3;
	/// <summary>
	/// Map types run earth, space, woods, desert, snowfield, wilderness, city as 0 to 6.
	/// </summary>
	public const int MAP_TYPE_EARTH = 0;
	public const int MAP_TYPE_SPACE = 1;
	public const int MAP_TYPE_WOODS = 2;
	public const int MAP_TYPE_DESERT = 3;
	public const int MAP_TYPE_SNOWFIELD = 4;
	public const int MAP_TYPE_WILDERNESS = 5;
	public const int MAP_TYPE_CITY = 6;
	/// <summary>
	/// Rank indexes are zero-based, 0 to 2 with NUM 3, and nation indexes 0 to 5 with NUM 6.
	/// </summary>
	public const int BATTLE_SCHEDULE_RANK_IDX_1ST = 0;
	public const int BATTLE_SCHEDULE_RANK_IDX_2ND = 1;
	public const int BATTLE_SCHEDULE_RANK_IDX_3RD = 2;
	public const int BATTLE_SCHEDULE_RANK_IDX_NUM = 3;
	public const int BATTLE_SCHEDULE_NATION_IDX_1ST = 0;
	public const int BATTLE_SCHEDULE_NATION_IDX_2ND = 1;
	public const int BATTLE_SCHEDULE_NATION_IDX_3RD = 2;
	public const int BATTLE_SCHEDULE_NATION_IDX_4TH = 3;
	public const int BATTLE_SCHEDULE_NATION_IDX_5TH = 4;
	public const int BATTLE_SCHEDULE_NATION_IDX_6TH = 5;
	public const int BATTLE_SCHEDULE_NATION_IDX_NUM = 6;
	/// <summary>
	/// Area type EARTH is 0 and SPACE 1, with NUM 2 as the count.
	/// </summary>
	public const int BATTLE_AREA_TYPE_EARTH = 0;
	public const int BATTLE_AREA_TYPE_SPACE = 1;
	public const int BATTLE_AREA_TYPE_NUM = 2;
	/// <summary>
	/// Space areas have UNKNOWN 0 and nine named areas 1 to 9; BATTLE_AREA_SPACE_NUM 10 counts
	/// UNKNOWN too.
	/// </summary>
	public const int BATTLE_AREA_SPACE_UNKNOWN = 0;
	public const int BATTLE_AREA_SPACE_SOLOMON = 1;
	public const int BATTLE_AREA_SPACE_A_BAOA_QU = 2;
	public const int BATTLE_AREA_SPACE_SIDE_3 = 3;
	public const int BATTLE_AREA_SPACE_MOON = 4;
	public const int BATTLE_AREA_SPACE_UNIUS_7 = 5;
	public const int BATTLE_AREA_SPACE_HELIOPOLIS = 6;
	public const int BATTLE_AREA_SPACE_LUNA_2 = 7;
	public const int BATTLE_AREA_SPACE_PLANT = 8;
	public const int BATTLE_AREA_SPACE_YAKIN_DUE = 9;
	public const int BATTLE_AREA_SPACE_NUM = 10;
	/// <summary>
	/// Earth areas follow the same shape: UNKNOWN 0, regions 1 to 9, NUM 10 including UNKNOWN.
	/// </summary>
	public const int BATTLE_AREA_EARTH_UNKNOWN = 0;
	public const int BATTLE_AREA_EARTH_NORTH_POLE = 1;
	public const int BATTLE_AREA_EARTH_NORTH_AMERICA = 2;
	public const int BATTLE_AREA_EARTH_SOUTH_AMERICA = 3;
	public const int BATTLE_AREA_EARTH_OCEANIA = 4;
	public const int BATTLE_AREA_EARTH_ASIA = 5;
	public const int BATTLE_AREA_EARTH_EURASIA = 6;
	public const int BATTLE_AREA_EARTH_MIDDLE_EAST = 7;
	public const int BATTLE_AREA_EARTH_EUROPE = 8;
	public const int BATTLE_AREA_EARTH_AFRICA = 9;
	public const int BATTLE_AREA_EARTH_NUM = 10;
	/// <summary>
	/// Pilot deletion causes use the same numbers as SUPPORTER_DELETE_CAUSE, 0 to 4 with identical
	/// names.
	/// </summary>
	public const int PILOT_DELETE_CAUSE_UNKNOWN = 0;
	public const int PILOT_DELETE_CAUSE_USER_SELECT = 1;
	public const int PILOT_DELETE_CAUSE_ABILITY_LEVELUP = 2;
	public const int PILOT_DELETE_CAUSE_AUCTION = 3;
	public const int PILOT_DELETE_CAUSE_SUPPORTER_LEVELUP = 4;
	/// <summary>
	/// Start icons run from already begun 0 through other 4.
	/// </summary>
	public const int BATTLE_SCHE_BEGIN_ICON_ALREADY_BEGIN = 0;	// 開始済
	public const int BATTLE_SCHE_BEGIN_ICON_WITHIN_24HOURS = 1;	// 24h以内
	public const int BATTLE_SCHE_BEGIN_ICON_NEAR_1ST = 2;			// 近日1位
	public const int BATTLE_SCHE_BEGIN_ICON_NEAR_2ND = 3;			// 近日2位
	public const int BATTLE_SCHE_BEGIN_ICON_OTHER = 4;			// その他
	/// <summary>
	/// Consume filters are CONSUME_ITEM_TYPE plus one, leaving 0 for all.
	/// </summary>
	public const int INVENTORY_FILTER_CONSUME_ALL = 0;
	public const int INVENTORY_FILTER_CONSUME_MATERIAL = 1;
	public const int INVENTORY_FILTER_CONSUME_AREA_OPEN = 2;
	public const int INVENTORY_FILTER_CONSUME_SHOP_GOODS = 3;
	public const int INVENTORY_FILTER_TOWNTILE_ALL = 0;
	public const int INVENTORY_FILTER_TOWNTILE_PRODUCTION = 1;
	public const int INVENTORY_FILTER_TOWNTILE_MILLITARY_1 = 2;
	public const int INVENTORY_FILTER_TOWNTILE_MILLITARY_2 = 3;
	public const int INVENTORY_FILTER_TOWNTILE_OTHER = 4;
	/// <summary>
	/// Card filters are CARD_TYPE plus one: CARD_TYPE_PILOT 1 filters as 2, and 0 means all.
	/// </summary>
	public const int INVENTORY_FILTER_CARD_ALL = 0;
	public const int INVENTORY_FILTER_CARD_MONSTER = 1;
	public const int INVENTORY_FILTER_CARD_PILOT = 2;
	public const int INVENTORY_FILTER_CARD_SUPPORTER = 3;
	/// <summary>
	/// Present box filters run 0 to 15 with PRESENTBOX_FILTER_NUM 16 as the count; the DUMMY
	/// members hold slots 1 and 14, so the values stay contiguous and tables indexed by filter line
	/// up.
	/// </summary>
	public const int PRESENTBOX_FILTER_ALL = 0;
	public const int PRESENTBOX_FILTER_DUMMY_1 = 1;
	public const int PRESENTBOX_FILTER_MATERIAL = 2;
	public const int PRESENTBOX_FILTER_CP = 3;
	public const int PRESENTBOX_FILTER_DP = 4;
	public const int PRESENTBOX_FILTER_ENERGY = 5;
	public const int PRESENTBOX_FILTER_COMMANDER = 6;
	public const int PRESENTBOX_FILTER_MONSTER = 7;
	public const int PRESENTBOX_FILTER_SUPPORTER = 8;
	public const int PRESENTBOX_FILTER_PILOT = 9;
	public const int PRESENTBOX_FILTER_CONSUME_ITEM = 10;
	public const int PRESENTBOX_FILTER_TOWNTILE = 11;
	public const int PRESENTBOX_FILTER_GACHA = 12;
	public const int PRESENTBOX_FILTER_ACT_CHARA = 13;
	public const int PRESENTBOX_FILTER_DUMMY_14 = 14;
	public const int PRESENTBOX_FILTER_MARKET_COIN = 15;
	public const int PRESENTBOX_FILTER_NUM = 16;
	/// <summary>
	/// View types run item, card, other as 0 to 2 with PRESENTBOX_VIEWTYPE_NUM 3.
	/// </summary>
	public const int PRESENTBOX_VIEWTYPE_ITEM = 0;
	public const int PRESENTBOX_VIEWTYPE_CARD = 1;
	public const int PRESENTBOX_VIEWTYPE_OTHER = 2;
	public const int PRESENTBOX_VIEWTYPE_NUM = 3;
	/// <summary>
	/// Card types run monster, pilot, supporter as 0 to 2, the order the inventory card filters add
	/// one to.
	/// </summary>
	public const int CARD_TYPE_MONSTER = 0;
	public const int CARD_TYPE_PILOT = 1;
	public const int CARD_TYPE_SUPPORTER = 2;
	public const int CARD_STARTYPE_NORMAL = 0;		// ◆星ランク通常
	public const int CARD_STARTYPE_STAR = 1;		// ◆星
	public const int CARD_STARTYPE_DIAMOND = 2;		// ◆星ダイヤ
	/// <summary>
	/// Join and invite requests are capped at 990.
	/// </summary>
	public const int ALLIANCE_JOIN_INVITE_REQ_COUNT_MAX = 990;
	/// <summary>
	/// Field change type 0 is none; land destruction is 1.
	/// </summary>
	public const int FIELD_CHANGE_TYPE_NONE = 0;
	public const int FIELD_CHANGE_TYPE_LAND_DESTROY = 1;
	public const int CARD_DIRECTION_FRONT = 0;		// ◆アクションで使ってる方向
	public const int CARD_DIRECTION_LEFT = 1;		// ◆アクションで使ってる方向
	public const int CARD_DIRECTION_RIGHT = 2;	// ◆アクションで使ってる方向
	/// <summary>
	/// Move type WALK is 0, so an unset card moves as walking.
	/// </summary>
	public const int CARD_MOVE_TYPE_WALK = 0;
	public const int CARD_MOVE_TYPE_HOVER = 1;
	public const int CARD_MOVE_TYPE_FLIGHT = 2;
	/// <summary>
	/// Effect type 0 is none; the rest are ids, not indexes.
	/// </summary>
	public const int CARD_ACT_EFFECT_TYPE_NONE = 0;
	// ◆接近打撃L切り（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_L_PINK = 100011;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_L_YELLOW = 100012;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_L_GREEN = 100013;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_L_BLUE = 100014;
	// ◆接近打撃M切り（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_M_PINK = 100021;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_M_YELLOW = 100022;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_M_GREEN = 100023;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_M_BLUE = 100024;
	// ◆接近打撃S切り（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_S_PINK = 100031;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_S_YELLOW = 100032;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_S_GREEN = 100033;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_S_BLUE = 100034;
	// ◆接近打撃Mつき（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_THRUST_PINK = 100041;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_THRUST_YELLOW = 100042;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_THRUST_GREEN = 100043;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_THRUST_BLUE = 100044;
	// ◆接近急行切り（専用）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_CUT_LL_PINK = 100051;
	// ◆接近打ち（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_NEAR_BEAT_L = 111001;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_BEAT_L_GREEN = 111002;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_BEAT_L_PURPLE = 111003;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_BEAT_S = 112001;
	public const int CARD_ACT_EFFECT_TYPE_NEAR_BEAT_MULTI_S = 113001;
	// ◆遠距離ビーム単発（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_PINK = 200011;
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_YELLOW = 200012;
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_GREEN = 200013;
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_BLUE = 200014;
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_SPECIAL = 200015;
	// ◆遠距離メガ単発（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_MEGA_YELLOW = 200022;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MEGA_PINK = 200023;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MEGA_BLUE = 200024;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MEGA_WAVE_YELLOW = 200032;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MEGA_WAVE_BLUE = 200034;
	// ◆遠距離ミサイル高速
	public const int CARD_ACT_EFFECT_TYPE_FAR_MISSILE_L = 211000;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MISSILE_M = 212000;
	public const int CARD_ACT_EFFECT_TYPE_FAR_MISSILE_S = 213000;
	// ◆遠距離バレット単発（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_BULLET_SINGLE_YELLOW = 221002;
	// ◆遠距離バレット連射（共通エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_BULLET_MULTI_YELLOW = 222002;
	// ◆遠距離ファンネル（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_NEW_GUNDAM = 230001;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_ELMETH = 230002;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_ZEONG = 230003;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_QUBELEY = 230004;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_SAZABI = 230005;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_STRIKE_FREEDOM = 230006;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_PROVIDENCE = 230007;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_LEGEND = 230008;
	public const int CARD_ACT_EFFECT_TYPE_FAR_FUNNEL_GEYMALK = 230009;
	// ◆遠距離バズーカ（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_BAZOOKA_L = 241000;
	public const int CARD_ACT_EFFECT_TYPE_FAR_BAZOOKA_S = 241001;
	// ◆遠距離大型砲（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_CANNON = 251000;
	public const int CARD_ACT_EFFECT_TYPE_FAR_CANNON_S = 251001;
	// ◆遠距離レールガン（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_RAILGUN = 261000;
	// ◆遠距離ビームマグナム（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_BEAM_MAGNUM = 262000;
	// ◆遠距離フルバースト単発（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_FULL_BURST_ONE = 270000;
	// ◆遠距離フルバースト全体（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_FULL_BURST_ALL = 280000;
	// ◆遠距離ファイブビーム不死鳥（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_5WAY_BEAM = 290000;
	public const int CARD_ACT_EFFECT_TYPE_FAR_3WAY_BEAM_SPECIAL = 300000;
	// ◆遠距離エネルギーバレット（専用エフェクト）
	public const int CARD_ACT_EFFECT_TYPE_FAR_ENERGY_BULLET = 310000;
	/// <summary>
	/// Move type NEAR_TARGET is 0, so a card without a stored move type closes in on its target.
	/// </summary>
	public const int CARD_ACT_MOVE_TYPE_NEAR_TARGET = 0;	// ◆接近攻撃でターゲットに近づく
	public const int CARD_ACT_MOVE_TYPE_CENTER = 1;		// ◆接近攻撃で移動:中央（未使用）
	public const int CARD_ACT_MOVE_TYPE_STAY = 2;			// ◆接近攻撃で移動しない
	/// <summary>
	/// Vernier colour is 0 blue or 1 yellow.
	/// </summary>
	public const int CARD_VERNIER_TYPE_BLUE = 0;
	public const int CARD_VERNIER_TYPE_YELLOW = 1;
	/// <summary>
	/// Grades are zero-based, so GRADE_n is n - 1: GRADE_3 is 2, and TOWN_PRODUCT_GRADE_NUM 5 is
	/// the count.
	/// </summary>
	public const int TOWN_PRODUCT_GRADE_1 = 0;
	public const int TOWN_PRODUCT_GRADE_2 = 1;
	public const int TOWN_PRODUCT_GRADE_3 = 2;
	public const int TOWN_PRODUCT_GRADE_4 = 3;
	public const int TOWN_PRODUCT_GRADE_5 = 4;
	public const int TOWN_PRODUCT_GRADE_NUM = 5;
	/// <summary>
	/// Table types are two flags in two bits, simrank high × 2 + social high:
	/// SIMRANK_HIGH_SOCIAL_LOW is 1 × 2 + 0 = 2.
	/// </summary>
	public const int VISIT_BONUS_TBL_TYPE_SIMRANK_LOW_SOCIAL_LOW = 0;
	public const int VISIT_BONUS_TBL_TYPE_SIMRANK_LOW_SOCIAL_HIGH = 1;
	public const int VISIT_BONUS_TBL_TYPE_SIMRANK_HIGH_SOCIAL_LOW = 2;
	public const int VISIT_BONUS_TBL_TYPE_SIMRANK_HIGH_SOCIAL_HIGH = 3;
	/// <summary>
	/// Check types run 0 to 6; 0 skips the check.
	/// </summary>
	public const int VISIT_BONUS_CHECK_TYPE_NONE = 0;
	public const int VISIT_BONUS_CHECK_TYPE_HOUSE_NUM = 1;
	public const int VISIT_BONUS_CHECK_TYPE_IRON_NUM = 2;
	public const int VISIT_BONUS_CHECK_TYPE_OIL_NUM = 3;
	public const int VISIT_BONUS_CHECK_TYPE_BARRACK_NUM = 4;
	public const int VISIT_BONUS_CHECK_TYPE_BUILDTILE_ALL_NUM = 5;
	public const int VISIT_BONUS_CHECK_TYPE_CATEGORY_MILLI2_NUM = 6;
	/// <summary>
	/// Mix price type DP is 0 and CP 1, so an unset price type reads as DP.
	/// </summary>
	public const int SKILLMIX_PRICE_TYPE_DP = 0;
	public const int SKILLMIX_PRICE_TYPE_CP = 1;
	/// <summary>
	/// Support button states: none 0, inactive 1, active 2.
	/// </summary>
	public const int SUPPORT_BUTTON_STATE_NONE = 0;
	public const int SUPPORT_BUTTON_STATE_INACTIVE = 1;
	public const int SUPPORT_BUTTON_STATE_ACTIVE = 2;
	/// <summary>
	/// Display type JSON is 0 and HTML 1.
	/// </summary>
	public const int DISPLAY_TYPE_JSON = 0;
	public const int DISPLAY_TYPE_HTML = 1;
	/// <summary>
	/// Condition id types run 0 to 13, with 0 meaning no id condition.
	/// </summary>
	public const int QUEST_CONDITION_ID_TYPE_NONE = 0;
	public const int QUEST_CONDITION_ID_TYPE_QUEST_FLAG = 1;
	public const int QUEST_CONDITION_ID_TYPE_CLIENT_ACTION = 2;
	public const int QUEST_CONDITION_ID_TYPE_TOWN_TILE = 3;
	public const int QUEST_CONDITION_ID_TYPE_CONSUME_ITEM = 4;
	public const int QUEST_CONDITION_ID_TYPE_MATERIAL = 5;
	public const int QUEST_CONDITION_ID_TYPE_RARITY = 6;
	public const int QUEST_CONDITION_ID_TYPE_RANKING_TYPE = 7;
	public const int QUEST_CONDITION_ID_TYPE_COMMANDER = 8;
	public const int QUEST_CONDITION_ID_TYPE_MONSTER = 9;
	public const int QUEST_CONDITION_ID_TYPE_PILOT = 10;
	public const int QUEST_CONDITION_ID_TYPE_GACHA_ID = 11;
	public const int QUEST_CONDITION_ID_TYPE_TOWN_AREA_ID = 12;
	public const int QUEST_CONDITION_ID_TYPE_TILE_GROUP_ID = 13;
	/// <summary>
	/// Sub-condition 0 is none, then id, level, value as 1 to 3.
	/// </summary>
	public const int QUEST_SUB_CONDITION_NONE = 0;
	public const int QUEST_SUB_CONDITION_ID = 1;
	public const int QUEST_SUB_CONDITION_LEVEL = 2;
	public const int QUEST_SUB_CONDITION_VALUE = 3;
	/// <summary>
	/// Rank S is 0 and C is 3, so an ascending sort puts the best rank first and a smaller number
	/// is better.
	/// </summary>
	public const int QUEST_RANK_S = 0;
	public const int QUEST_RANK_A = 1;
	public const int QUEST_RANK_B = 2;
	public const int QUEST_RANK_C = 3;
	/// <summary>
	/// The hint discovery rate is 5.
	/// </summary>
	public const int RUINS_HINT_DISCOVERY_RATE = 5;
	/// <summary>
	/// Ruins type NORMAL is 0 and QUEST_FIX 1; status runs from NONE 0 to CAPTURE_COMPLETE 4 in
	/// progress order.
	/// </summary>
	public const int RUINS_TYPE_NORMAL = 0;
	public const int RUINS_TYPE_QUEST_FIX = 1;
	public const int RUINS_STATUS_NONE = 0;
	public const int RUINS_STATUS_NONE_START = 1;
	public const int RUINS_STATUS_SORTIE = 2;
	public const int RUINS_STATUS_DURING_CAPTURE = 3;
	public const int RUINS_STATUS_CAPTURE_COMPLETE = 4;
	/// <summary>
	/// Public types run own, alliance, nation as 0 to 2 with NUM 3; RUINS_VIEW_FILTER uses the same
	/// three numbers and adds ALREADY_ATTACK 3.
	/// </summary>
	public const int RUIN_PUBLIC_TYPE_OWN = 0;
	public const int RUIN_PUBLIC_TYPE_ALLIANCE = 1;
	public const int RUIN_PUBLIC_TYPE_NATION = 2;
	public const int RUIN_PUBLIC_TYPE_NUM = 3;
	/// <summary>
	/// Tutorial modes run 0 to 12 in step order from NONE to ENDING.
	/// </summary>
	public const int TUTORIAL_MODE_NONE = 0;
	public const int TUTORIAL_MODE_ACTION = 1;
	public const int TUTORIAL_MODE_UNIT = 2;
	public const int TUTORIAL_MODE_JOIN_BATTLE = 3;
	public const int TUTORIAL_MODE_VIEW_BATTLE_SITUATION = 4;
	public const int TUTORIAL_MODE_VIEW_FIELD_DETAIL = 5;
	public const int TUTORIAL_MODE_SORTIE_UNIT_LOSE = 6;
	public const int TUTORIAL_MODE_BUILD_HOUSE = 7;
	public const int TUTORIAL_MODE_HARVEST = 8;
	public const int TUTORIAL_MODE_BUILD_HOSPITAL = 9;
	public const int TUTORIAL_MODE_RECOVER_MONSTER = 10;
	public const int TUTORIAL_MODE_SORTIE_UNIT_WIN = 11;
	public const int TUTORIAL_MODE_ENDING = 12;
	/// <summary>
	/// Sort display type: icon 0, list 1.
	/// </summary>
	public const int SORT_TYPE_ICON = 0;
	public const int SORT_TYPE_LIST = 1;
	/// <summary>
	/// Sortie targets run 0 to 4: land, land build, player commander, NPC unit, reinforce.
	/// </summary>
	public const int UNIT_SORTIE_TARGET_TYEP_LAND = 0;
	public const int UNIT_SORTIE_TARGET_TYEP_LAND_BUILD = 1;
	public const int UNIT_SORTIE_TARGET_TYEP_PC_COMMANDER = 2;
	public const int UNIT_SORTIE_TARGET_TYEP_NPC_UNIT = 3;
	public const int UNIT_SORTIE_TARGET_TYEP_REINFORCE = 4;
	/// <summary>
	/// Fortress points: defense base 0, main base 1.
	/// </summary>
	public const int FORTRESS_POINT_TYPE_DEFENSE_BASE = 0;
	public const int FORTRESS_POINT_TYPE_MAIN_BASE = 1;
	/// <summary>
	/// Icon categories put MONSTER 1, PILOT 2, SUPPORTER 3, while unlock types put SUPPORTER_GET 2,
	/// MONSTER_GET 3, PILOT_GET 4, so no single offset turns one into the other.
	/// </summary>
	public const int PLAYER_ICON_CATEGORY_NATION = 0;
	public const int PLAYER_ICON_CATEGORY_MONSTER = 1;
	public const int PLAYER_ICON_CATEGORY_PILOT = 2;
	public const int PLAYER_ICON_CATEGORY_SUPPORTER = 3;
	public const int PLAYER_ICON_UNLOCK_TYPE_NONE = 0;
	public const int PLAYER_ICON_UNLOCK_TYPE_DEFAULT = 1;
	public const int PLAYER_ICON_UNLOCK_TYPE_SUPPORTER_GET = 2;
	public const int PLAYER_ICON_UNLOCK_TYPE_MONSTER_GET = 3;
	public const int PLAYER_ICON_UNLOCK_TYPE_PILOT_GET = 4;
	/// <summary>
	/// Favourite category: monster 0, character 1.
	/// </summary>
	public const int FAVORITE_CHARA_CATEGORY_MONSTER = 0;
	public const int FAVORITE_CHARA_CATEGORY_CHARACTER = 1;
	/// <summary>
	/// News categories run 0 to 15; DUMMY_3 keeps the numbers after it in place.
	/// </summary>
	public const int NEWS_CATEGORY_EVENT_RAID = 0;
	public const int NEWS_CATEGORY_EVENT_RAID_ALLIANCE = 1;
	public const int NEWS_CATEGORY_QUEST_CLEAR = 2;
	public const int NEWS_CATEGORY_DUMMY_3 = 3;		// ◆未使用
	public const int NEWS_CATEGORY_REVIVE = 4;
	public const int NEWS_CATEGORY_FALL = 5;
	public const int NEWS_CATEGORY_MAIL = 6;
	public const int NEWS_CATEGORY_PRESENT = 7;
	public const int NEWS_CATEGORY_ALLIANCE = 8;
	public const int NEWS_CATEGORY_ALLIANCE_REQ = 9;
	public const int NEWS_CATEGORY_FRIEND = 10;
	public const int NEWS_CATEGORY_BBS = 11;
	public const int NEWS_CATEGORY_REPORT = 12;
	public const int NEWS_CATEGORY_VISIT = 13;
	public const int NEWS_CATEGORY_BATTLE_QUICK = 14;
	public const int NEWS_CATEGORY_BATTLE_QUICK_FIN = 15;
	/// <summary>
	/// Grow and learn prices are 10 and 100; the three grow bonuses are 20, 20 and 25, and
	/// awakening needs 10.
	/// </summary>
	public const int CARDMIX_GROW_PRICE_VALUE = 10;
	public const int CARDMIX_LEARN_PRICE_VALUE = 100;
	public const int CARDMIX_GROW_DIFF_RACE_BONUS = 20;
	public const int CARDMIX_GROW_SAME_CARDID_BONUS = 20;
	public const int CARDMIX_GROW_USE_CP_BONUS = 25;
	public const int CARDMIX_NEED_AWAKE_EXP = 10;
	/// <summary>
	/// Commander categories: universal 0, then space, ground, water.
	/// </summary>
	public const int COMMANDER_CATEGORY_UNIVERSAL = 0;
	public const int COMMANDER_CATEGORY_SPACE = 1;
	public const int COMMANDER_CATEGORY_GROUND = 2;
	public const int COMMANDER_CATEGORY_WATER = 3;
	/// <summary>
	/// Product type 0 is none; material 1 and commander 2.
	/// </summary>
	public const int PRODUCT_TYPE_NONE = 0;
	public const int PRODUCT_TYPE_MATERIAL = 1;
	public const int PRODUCT_TYPE_COMMANDER = 2;
	/// <summary>
	/// Destroy types rise from not destroyed 0 through destroyed 1 to neglect recovery 2.
	/// </summary>
	public const int FIELD_DESTROY_TYPE_NONE = 0;		// ◆破壊されてない
	public const int FIELD_DESTROY_TYPE_DESTROYED = 1;		// ◆破壊された
	public const int FIELD_DESTROY_TYPE_NEGLECT_RECOVERY = 2;	// ◆放置されて破棄
	/// <summary>
	/// Containers rise bronze 0, silver 1, gold 2.
	/// </summary>
	public const int CONTAINER_TYPE_BRONZE = 0;
	public const int CONTAINER_TYPE_SILVER = 1;
	public const int CONTAINER_TYPE_GOLD = 2;
	public const int RUINS_VIEW_FILTER_PERSONAL = 0;
	public const int RUINS_VIEW_FILTER_ALLIANCE = 1;
	public const int RUINS_VIEW_FILTER_NATION = 2;
	public const int RUINS_VIEW_FILTER_ALREADY_ATTACK = 3;
	/// <summary>
	/// Battle bonus type: attack 0, defense 1.
	/// </summary>
	public const int BATTLE_BONUS_TYPE_ATTACK = 0;
	public const int BATTLE_BONUS_TYPE_DEFENSE = 1;
	/// <summary>
	/// Battle types run 0 to 5; FULLSCALE and LIMITED 1-on-1 are 0 and 3, not adjacent.
	/// </summary>
	public const int BATTLE_TYPE_1ON1_FULLSCALE = 0;
	public const int BATTLE_TYPE_SINGLE = 1;
	public const int BATTLE_TYPE_QUEST = 2;
	public const int BATTLE_TYPE_1ON1_LIMITED = 3;
	public const int BATTLE_TYPE_EVENT = 4;
	public const int BATTLE_TYPE_QUICK = 5;
	/// <summary>
	/// Schedule group types: normal 0, final 1, no siege 2.
	/// </summary>
	public const int BATTLE_SCHE_GROUP_TYPE_NORMAL = 0;
	public const int BATTLE_SCHE_GROUP_TYPE_FINAL = 1;
	public const int BATTLE_SCHE_GROUP_TYPE_NO_SIEGE = 2;
	/// <summary>
	/// Only NO_AREA_SIEGE 2 and BEGINNER_ONLY 3 share numbers between BATTLE_RULE and
	/// BATTLE_VIEW_RULE; MASTER_ONLY is 4 as a rule but 5 as a view rule, so rules are mapped, not
	/// copied, to view rules.
	/// </summary>
	public const int BATTLE_RULE_NORMAL = 0;
	public const int BATTLE_RULE_RANDOM_POPUP = 1;
	public const int BATTLE_RULE_NO_AREA_SIEGE = 2;
	public const int BATTLE_RULE_BEGINNER_ONLY = 3;
	public const int BATTLE_RULE_MASTER_ONLY = 4;
	public const int BATTLE_VIEW_RULE_AREA_SIEGE_EMPTY = 0;
	public const int BATTLE_VIEW_RULE_AREA_SIEGE_NATION = 1;
	public const int BATTLE_VIEW_RULE_NO_AREA_SIEGE = 2;
	public const int BATTLE_VIEW_RULE_BEGINNER_ONLY = 3;
	public const int BATTLE_VIEW_RULE_FINAL = 4;
	public const int BATTLE_VIEW_RULE_MASTER_ONLY = 5;
	public const int BATTLE_VIEW_RULE_NO_AREA_SIEGE_MASTER_ONLY = 6;
	/// <summary>
	/// The first four terrains, woods, desert, wild and snow numbered 0 to 3, each take three
	/// backgrounds in NORMAL, RIVER, FORTRESS order, so the type is terrain × 3 + variant:
	/// SNOW_FORTRESS is 3 × 3 + 2 = 11. Space 12 to 14 puts DEBRIS where the others have RIVER.
	/// </summary>
	public const int BATTLE_ANI_BG_TYPE_WOODS_NORMAL = 0;
	public const int BATTLE_ANI_BG_TYPE_WOODS_RIVER = 1;
	public const int BATTLE_ANI_BG_TYPE_WOODS_FORTRESS = 2;
	public const int BATTLE_ANI_BG_TYPE_DESERT_NORMAL = 3;
	public const int BATTLE_ANI_BG_TYPE_DESERT_RIVER = 4;
	public const int BATTLE_ANI_BG_TYPE_DESERT_FORTRESS = 5;
	public const int BATTLE_ANI_BG_TYPE_WILD_NORMAL = 6;
	public const int BATTLE_ANI_BG_TYPE_WILD_RIVER = 7;
	public const int BATTLE_ANI_BG_TYPE_WILD_FORTRESS = 8;
	public const int BATTLE_ANI_BG_TYPE_SNOW_NORMAL = 9;
	public const int BATTLE_ANI_BG_TYPE_SNOW_RIVER = 10;
	public const int BATTLE_ANI_BG_TYPE_SNOW_FORTRESS = 11;
	public const int BATTLE_ANI_BG_TYPE_SPACE_NORMAL = 12;
	public const int BATTLE_ANI_BG_TYPE_SPACE_DEBRIS = 13;
	public const int BATTLE_ANI_BG_TYPE_SPACE_FORTRESS = 14;
	public const int TUTORIAL_SKIT_NOT_QUEST_SORTIE_UNIT_1 = 73;
	public const int TUTORIAL_SKIT_NOT_QUEST_SORTIE_UNIT_2 = 74;
	public const int TUTORIAL_SKIT_NOT_QUEST_SORTIE_UNIT_3 = 75;
	public const int TUTORIAL_QUEST_GROUP_ID_USE_EX_SKIT = 70;
	/// <summary>
	/// Area-open item indexes are 0 to 2 with NUM 3, matching TOWN_OPEN_AREA_ITEM_MAX.
	/// </summary>
	public const int TOWNTILE_AREAOPEN_ITEM_IDX_0 = 0;
	public const int TOWNTILE_AREAOPEN_ITEM_IDX_1 = 1;
	public const int TOWNTILE_AREAOPEN_ITEM_IDX_2 = 2;
	public const int TOWNTILE_AREAOPEN_ITEM_IDX_NUM = 3;
	/// <summary>
	/// These point types start at 1, with no member for 0; the tutorial ids are bounded by 100 and
	/// 1000.
	/// </summary>
	public const int APOLLO_POINT_TYPE_CP = 1;
	public const int APOLLO_POINT_TYPE_DP = 2;
	public const int APOLLO_POINT_TYPE_FP = 3;
	public const int APOLLO_POINT_TYPE_EVENT = 4;
	public const int APOLLO_POINT_TYPE_SYSTEMFAULT = 5;
	public const int APOLLO_TUTORIAL_ID_START = 100;
	public const int APOLLO_TUTORIAL_ID_END = 1000;
	public const int APOLLO_ENTRY_STOR_DIV_CBT = 99;
	/// <summary>
	/// Detail types run 0 to 63 with FIELD_DETAIL_TYPE_NUM 64. They do not follow GROUNDVIEW_TYPE
	/// by one offset: D_PLAIN is 0 there and 7 here, F_FOREST1A is 22 there and 20 here, so
	/// conversion needs a table.
	/// </summary>
	public const int FIELD_DETAIL_TYPE_NONE = 0;
	public const int FIELD_DETAIL_TYPE_CASTLE = 1;
	public const int FIELD_DETAIL_TYPE_FORTRESS = 2;
	public const int FIELD_DETAIL_TYPE_TOWER_S = 3;
	public const int FIELD_DETAIL_TYPE_TOWER_M = 4;
	public const int FIELD_DETAIL_TYPE_TOWER_L = 5;
	public const int FIELD_DETAIL_TYPE_TOWER_IMP = 6;
	public const int FIELD_DETAIL_TYPE_D_PLAIN = 7;
	public const int FIELD_DETAIL_TYPE_D_DUNE1 = 8;
	public const int FIELD_DETAIL_TYPE_D_DUNE2 = 9;
	public const int FIELD_DETAIL_TYPE_D_CACTUS = 10;
	public const int FIELD_DETAIL_TYPE_D_GRASS = 11;
	public const int FIELD_DETAIL_TYPE_D_PALMTREE = 12;
	public const int FIELD_DETAIL_TYPE_D_RIVER = 13;
	public const int FIELD_DETAIL_TYPE_D_OASIS = 14;
	public const int FIELD_DETAIL_TYPE_D_MOUNTAIN1 = 15;
	public const int FIELD_DETAIL_TYPE_D_MOUNTAIN2 = 16;
	public const int FIELD_DETAIL_TYPE_D_MOUNTAIN3 = 17;
	public const int FIELD_DETAIL_TYPE_D_DEBRIS1 = 18;
	public const int FIELD_DETAIL_TYPE_D_DEBRIS2 = 19;
	public const int FIELD_DETAIL_TYPE_F_FOREST1A = 20;
	public const int FIELD_DETAIL_TYPE_F_FOREST1B = 21;
	public const int FIELD_DETAIL_TYPE_F_FOREST1C = 22;
	public const int FIELD_DETAIL_TYPE_F_FOREST2 = 23;
	public const int FIELD_DETAIL_TYPE_F_FOREST3 = 24;
	public const int FIELD_DETAIL_TYPE_F_FOREST4 = 25;
	public const int FIELD_DETAIL_TYPE_F_FOREST5 = 26;
	public const int FIELD_DETAIL_TYPE_F_FOREST6 = 27;
	public const int FIELD_DETAIL_TYPE_F_POND1 = 28;
	public const int FIELD_DETAIL_TYPE_F_HILL1 = 29;
	public const int FIELD_DETAIL_TYPE_F_HILL2 = 30;
	public const int FIELD_DETAIL_TYPE_F_RIVER = 31;
	public const int FIELD_DETAIL_TYPE_W_WILD1 = 32;
	public const int FIELD_DETAIL_TYPE_W_WILD2 = 33;
	public const int FIELD_DETAIL_TYPE_W_WILD3 = 34;
	public const int FIELD_DETAIL_TYPE_W_WILD4 = 35;
	public const int FIELD_DETAIL_TYPE_W_WILD5 = 36;
	public const int FIELD_DETAIL_TYPE_W_WILD6 = 37;
	public const int FIELD_DETAIL_TYPE_W_WILD7 = 38;
	public const int FIELD_DETAIL_TYPE_W_WILD8 = 39;
	public const int FIELD_DETAIL_TYPE_W_WILD9 = 40;
	public const int FIELD_DETAIL_TYPE_W_RIVER = 41;
	public const int FIELD_DETAIL_TYPE_S_SPACE1 = 42;
	public const int FIELD_DETAIL_TYPE_S_SPACE2 = 43;
	public const int FIELD_DETAIL_TYPE_S_SPACE3 = 44;
	public const int FIELD_DETAIL_TYPE_S_SPACE4 = 45;
	public const int FIELD_DETAIL_TYPE_S_SPACE5 = 46;
	public const int FIELD_DETAIL_TYPE_S_SPACE6 = 47;
	public const int FIELD_DETAIL_TYPE_S_SPACE7 = 48;
	public const int FIELD_DETAIL_TYPE_S_SPACE8 = 49;
	public const int FIELD_DETAIL_TYPE_S_SPACE9 = 50;
	public const int FIELD_DETAIL_TYPE_N_PLAIN1 = 51;
	public const int FIELD_DETAIL_TYPE_N_PLAIN2 = 52;
	public const int FIELD_DETAIL_TYPE_N_PLAIN3 = 53;
	public const int FIELD_DETAIL_TYPE_N_PLAIN4 = 54;
	public const int FIELD_DETAIL_TYPE_N_GRASS1 = 55;
	public const int FIELD_DETAIL_TYPE_N_GRASS2 = 56;
	public const int FIELD_DETAIL_TYPE_N_RIVER = 57;
	public const int FIELD_DETAIL_TYPE_N_OASIS = 58;
	public const int FIELD_DETAIL_TYPE_N_MOUNTAIN1 = 59;
	public const int FIELD_DETAIL_TYPE_N_MOUNTAIN2 = 60;
	public const int FIELD_DETAIL_TYPE_N_MOUNTAIN3 = 61;
	public const int FIELD_DETAIL_TYPE_N_DEBRIS1 = 62;
	public const int FIELD_DETAIL_TYPE_N_DEBRIS2 = 63;
	public const int FIELD_DETAIL_TYPE_NUM = 64;
	/// <summary>
	/// Finish flag: not finished 0, already finished 1, result being calculated 2; the prize add
	/// status has only the first two.
	/// </summary>
	public const int BATTLE_FIN_FLAG_NOT_FIN = 0;
	public const int BATTLE_FIN_FLAG_ALREADY_FIN = 1;
	public const int BATTLE_FIN_FLAG_CALC_RESULT = 2;
	public const int BATTLE_FIN_PRIZE_ADD_STATUS_NOT_FIN = 0;
	public const int BATTLE_FIN_PRIZE_ADD_STATUS_ALREADY_FIN = 1;
	/// <summary>
	/// Schedule types run build, level up, rebuild, remove obstacle, build up as 0 to 4.
	/// </summary>
	public const int TILE_SCHEDULE_TYPE_BUILD = 0;
	public const int TILE_SCHEDULE_TYPE_LEVEL_UP = 1;
	public const int TILE_SCHEDULE_TYPE_REBUILD = 2;
	public const int TILE_SCHEDULE_TYPE_REMOVE_OBSTACLE = 3;
	public const int TILE_SCHEDULE_TYPE_BUILD_UP = 4;
	/// <summary>
	/// Tabs run 0 to 6 with QUEST_TREE_TAB_NUM 7; node types are main 0 and two subs.
	/// </summary>
	public const int QUEST_TREE_TAB_NONE = 0;
	public const int QUEST_TREE_TAB_TUTORIAL = 1;
	public const int QUEST_TREE_TAB_SIM = 2;
	public const int QUEST_TREE_TAB_BATTLE = 3;
	public const int QUEST_TREE_TAB_ACTION = 4;
	public const int QUEST_TREE_TAB_EVENT = 5;
	public const int QUEST_TREE_TAB_MAIN = 6;
	public const int QUEST_TREE_TAB_NUM = 7;
	public const int QUEST_TREE_NODE_MAIN = 0;
	public const int QUEST_TREE_NODE_SUB_1 = 1;
	public const int QUEST_TREE_NODE_SUB_2 = 2;
	/// <summary>
	/// Icon states rise from none 0 to clear with prize received 5, so state &gt;=
	/// QUEST_ICON_STATE_CLEAR_NEW finds every cleared quest.
	/// </summary>
	public const int QUEST_ICON_STATE_NONE = 0;
	public const int QUEST_ICON_STATE_APPEARED = 1;
	public const int QUEST_ICON_STATE_NEW = 2;
	public const int QUEST_ICON_STATE_CLEAR_NEW = 3;
	public const int QUEST_ICON_STATE_CLEAR = 4;
	public const int QUEST_ICON_STATE_CLEAR_PRIZE_RECEIVED = 5;
	/// <summary>
	/// This is a half width of 30; a span measured from a centre by it reaches 30 either side.
	/// </summary>
	public const int QUEST_TREEMAP_VIEW_WIDTH_HALF = 30;
	/// <summary>
	/// Sheet type: personal 0, alliance 1.
	/// </summary>
	public const int BINGO_SHEET_TYPE_PERSONAL = 0;
	public const int BINGO_SHEET_TYPE_ALLIANCE = 1;
	/// <summary>
	/// Daily bingo categories Monday to Sunday use 1 to 7, the same numbers as
	/// BATTLE_DAILY_TYPE_MONDAY to _SUNDAY.
	/// </summary>
	public const int BINGO_CATEGORY_BATTLE_1ON1 = 0;
	public const int BINGO_CATEGORY_BATTLE_DAILY_MON = 1;
	public const int BINGO_CATEGORY_BATTLE_DAILY_TUE = 2;
	public const int BINGO_CATEGORY_BATTLE_DAILY_WED = 3;
	public const int BINGO_CATEGORY_BATTLE_DAILY_THU = 4;
	public const int BINGO_CATEGORY_BATTLE_DAILY_FRI = 5;
	public const int BINGO_CATEGORY_BATTLE_DAILY_SAT = 6;
	public const int BINGO_CATEGORY_BATTLE_DAILY_SUN = 7;
	public const int BINGO_CATEGORY_BATTLE_1ON1_131217 = 8;
	public const int BINGO_CATEGORY_BATTLE_1ON1_BEGINNER = 9;
	public const int BINGO_CATEGORY_BATTLE_1ON1_MASTER = 10;
	public const int BINGO_SHEET_PRIZE_LINE1 = 1;
	public const int BINGO_SHEET_PRIZE_LINE3 = 3;
	public const int BINGO_SHEET_PRIZE_LINE5 = 5;
	public const int BINGO_SHEET_PRIZE_LINE9 = 8;
	/// <summary>
	/// Cells are numbered row × 3 + column on a 3 by 3 sheet: MIDDLE_CENTER is 1 × 3 + 1 = 4, and
	/// BINGO_CELL_TYPE_NUM 9 is the count.
	/// </summary>
	public const int BINGO_CELL_TYPE_TOP_LEFT = 0;
	public const int BINGO_CELL_TYPE_TOP_CENTER = 1;
	public const int BINGO_CELL_TYPE_TOP_RIGHT = 2;
	public const int BINGO_CELL_TYPE_MIDDLE_LEFT = 3;
	public const int BINGO_CELL_TYPE_MIDDLE_CENTER = 4;
	public const int BINGO_CELL_TYPE_MIDDLE_RIGHT = 5;
	public const int BINGO_CELL_TYPE_BOTTOM_LEFT = 6;
	public const int BINGO_CELL_TYPE_BOTTOM_CENTER = 7;
	public const int BINGO_CELL_TYPE_BOTTOM_RIGHT = 8;
	public const int BINGO_CELL_TYPE_NUM = 9;
	/// <summary>
	/// Prize cases run 0 to 3 with NUM 4; prize states run 0 to 2 with NUM 3, from not cleared
	/// through cleared and not received to received.
	/// </summary>
	public const int BINGO_SHEET_PRIZECASE_TYPE_TOTAL_1_LINE = 0;
	public const int BINGO_SHEET_PRIZECASE_TYPE_TOTAL_3_LINES = 1;
	public const int BINGO_SHEET_PRIZECASE_TYPE_TOTAL_5_LINES = 2;
	public const int BINGO_SHEET_PRIZECASE_TYPE_SHEET_COMPLETE = 3;
	public const int BINGO_SHEET_PRIZECASE_TYPE_NUM = 4;
	public const int BINGO_SHEET_PRIZECASE_STATE_NOT_CLEAR = 0;
	public const int BINGO_SHEET_PRIZECASE_STATE_CLEAR_NOT_RECEIVE = 1;
	public const int BINGO_SHEET_PRIZECASE_STATE_CLEAR_RECEIVED = 2;
	public const int BINGO_SHEET_PRIZECASE_STATE_NUM = 3;
	/// <summary>
	/// By its name 180 is seconds, three minutes.
	/// </summary>
	public const int TILE_ENABLE_PASSSEC_GET_MAT_PRODUCT = 180;
	/// <summary>
	/// Production is rated with 3600 as its rate value.
	/// </summary>
	public const int TILE_EFF_VAL_RATE_PRODUCT_MATERIAL = 3600;
	/// <summary>
	/// One active build slot and two reserve slots; the CP reserve is also 2.
	/// </summary>
	public const int TILE_BUILD_SCHE_ACTIVE_NUM = 1;
	public const int TILE_BUILD_SCHE_RESERVE_NUM = 2;
	public const int TILE_BUILD_SCHE_CP_RESERVE_NUM = 2;
	/// <summary>
	/// Per-rarity skill counts rise 1, 1, 2, 2, 3 for C to SR, in RARITY order, so a table indexed
	/// by rarity can hold them.
	/// </summary>
	public const int MONSTER_SKILL_NUM_C = 1;
	public const int MONSTER_SKILL_NUM_UC = 1;
	public const int MONSTER_SKILL_NUM_R = 2;
	public const int MONSTER_SKILL_NUM_HR = 2;
	public const int MONSTER_SKILL_NUM_SR = 3;
	/// <summary>
	/// Castle point states: empty 0, no space 1, used 2.
	/// </summary>
	public const int CASTLE_POINT_STATE_EMPTY = 0;
	public const int CASTLE_POINT_STATE_NO_SPACE = 1;
	public const int CASTLE_POINT_STATE_USED = 2;
	/// <summary>
	/// Schedule state rises not begun 0, begun 1, finished 2.
	/// </summary>
	public const int BATTLE_SCHEDULE_STATE_NOT_BEGIN = 0;
	public const int BATTLE_SCHEDULE_STATE_ALREADY_BEGIN = 1;
	public const int BATTLE_SCHEDULE_STATE_ALREADY_FIN = 2;
	/// <summary>
	/// Menu states run 0 to 4, entry count states 0 to 3 and entry button states 0 to 3; each group
	/// starts its own numbering at 0.
	/// </summary>
	public const int BATTLE_SCHE_VIEW_MENU_STATE_NONE = 0;
	public const int BATTLE_SCHE_VIEW_MENU_STATE_ENABLE_ENTRY = 1;
	public const int BATTLE_SCHE_VIEW_MENU_STATE_ENTRIED = 2;
	public const int BATTLE_SCHE_VIEW_MENU_STATE_ENABLE_JOIN = 3;
	public const int BATTLE_SCHE_VIEW_MENU_STATE_JOINED = 4;
	public const int BATTLE_SCHE_VIEW_ENTRY_NUM_STATE_NORMAL = 0;
	public const int BATTLE_SCHE_VIEW_ENTRY_NUM_STATE_CROWD = 1;
	public const int BATTLE_SCHE_VIEW_ENTRY_NUM_STATE_FULL = 2;
	public const int BATTLE_SCHE_VIEW_ENTRY_NUM_STATE_OUTOFTIME = 3;
	public const int BATTLE_SCHE_VIEW_ENTRY_BUTTON_STATE_JOIN = 0;
	public const int BATTLE_SCHE_VIEW_ENTRY_BUTTON_STATE_ENTRY = 1;
	public const int BATTLE_SCHE_VIEW_ENTRY_BUTTON_STATE_ALREADY_ENTRIED = 2;
	public const int BATTLE_SCHE_VIEW_ENTRY_BUTTON_STATE_DISABLE = 3;
	/// <summary>
	/// The V2 phases start at 10, leaving 3 to 9 free between them and the three first-version
	/// phases.
	/// </summary>
	public const int TUTORIAL_BATTLE_PHASE_1ST_WIN = 0;
	public const int TUTORIAL_BATTLE_PHASE_1ST_LOSE = 1;
	public const int TUTORIAL_BATTLE_PHASE_2ND_WIN = 2;
	public const int TUTORIAL_BATTLE_PHASE_V2_1ST = 10;
	public const int TUTORIAL_BATTLE_PHASE_V2_2ND = 11;
	/// <summary>
	/// Commander moves: from field 0, from castle 1.
	/// </summary>
	public const int COMMANDER_MOVE_TYPE_FROM_FIELD = 0;
	public const int COMMANDER_MOVE_TYPE_FROM_CASTLE = 1;
	/// <summary>
	/// Notifications: message 0, request 1; message flags: unread 0, read 1, new 2.
	/// </summary>
	public const int FRIEND_NOTIFICATION_TYPE_MESSAGE = 0;
	public const int FRIEND_NOTIFICATION_TYPE_REQUEST = 1;
	public const int FRIEND_MESSAGE_FLAG_UNREAD = 0;
	public const int FRIEND_MESSAGE_FLAG_READ = 1;
	public const int FRIEND_MESSAGE_FLAG_NEW = 2;
	/// <summary>
	/// Up to 50 friends and 100 listed requests.
	/// </summary>
	public const int FRIEND_MAX_NUM = 50;
	/// <summary>
	/// Request actions run 1 to 4 with no 0 member.
	/// </summary>
	public const int FRIEND_REQUEST_APPROVAL = 1;
	public const int FRIEND_REQUEST_CANCEL = 2;
	public const int FRIEND_REQUEST_APPROVAL_CONFIRM = 3;
	public const int FRIEND_REQUEST_CANCEL_CONFIRM = 4;
	/// <summary>
	/// Request states rise none, sent, received, friend as 0 to 3.
	/// </summary>
	public const int FRIEND_REQ_STATE_NONE = 0;
	public const int FRIEND_REQ_STATE_SEND = 1;
	public const int FRIEND_REQ_STATE_RECEIVE = 2;
	public const int FRIEND_REQ_STATE_FRIEND = 3;
	/// <summary>
	/// Friend ranks are 1, 4, 6 and 10, rising but not contiguous, so compare them but do not use
	/// them as indexes.
	/// </summary>
	public const int FRIEND_RANK_NOMAL = 1;
	public const int FRIEND_RANK_FIRST = 4;
	public const int FRIEND_RANK_INVITE = 6;
	public const int FRIEND_RANK_REAL = 10;
	public const int FRIEND_REQUEST_MAX_LIST = 100;
	/// <summary>
	/// Mission order ranks are capped at 10.
	/// </summary>
	public const int ACTPLAY_MISSION_ORDER_RANK_MAX = 10;
	/// <summary>
	/// Monday to Saturday equal System.DayOfWeek's values 1 to 6, but Sunday is 7 here while
	/// DayOfWeek.Sunday is 0, which is BATTLE_DAILY_TYPE_NONE; a cast from DayOfWeek needs Sunday
	/// handled on its own.
	/// </summary>
	public const int BATTLE_DAILY_TYPE_NONE = 0;
	public const int BATTLE_DAILY_TYPE_MONDAY = 1;
	public const int BATTLE_DAILY_TYPE_TUESDAY = 2;
	public const int BATTLE_DAILY_TYPE_WEDNESDAY = 3;
	public const int BATTLE_DAILY_TYPE_THURSDAY = 4;
	public const int BATTLE_DAILY_TYPE_FRIDAY = 5;
	public const int BATTLE_DAILY_TYPE_SATURDAY = 6;
	public const int BATTLE_DAILY_TYPE_SUNDAY = 7;
	public const int BATTLE_SCHE_NATION_BONUS_DEFEAT_SCORE = 0;
	/// <summary>
	/// Award thresholds: skill levels 5 to 20 in steps of 5, and levels 20, 50, 70 and 99, the last
	/// equal to MONSTER_LEVEL_MAX.
	/// </summary>
	public const int AWARD_SKILL_LELVE_5 = 5;
	public const int AWARD_SKILL_LELVE_10 = 10;
	public const int AWARD_SKILL_LELVE_15 = 15;
	public const int AWARD_SKILL_LELVE_20 = 20;
	public const int AWARD_LELVE_20 = 20;
	public const int AWARD_LELVE_50 = 50;
	public const int AWARD_LELVE_70 = 70;
	public const int AWARD_LELVE_99 = 99;
	/// <summary>
	/// Start area NORMAL is 0.
	/// </summary>
	public const int BATTLE_STARTPOS_AREA_TYPE_NORMAL = 0;
	public const int BATTLE_STARTPOS_AREA_TYPE_CLOSELY = 1;	// ◆勢力地確定距離が近い（距離が短い）
	public const int BATTLE_STARTPOS_AREA_TYPE_PEACEFUL = 2;	// ◆のどかな地域（スタート位置が○-○-○、もしくは攻めに来る人がほぼいないので）
	/// <summary>
	/// Skit types run 0 to 4 with BATTLE_SKIT_TYPE_NUM 5.
	/// </summary>
	public const int BATTLE_SKIT_TYPE_BEGIN = 0;
	public const int BATTLE_SKIT_TYPE_TOWER_IMP_NOT_OPEN = 1;
	public const int BATTLE_SKIT_TYPE_TOWER_IMP_OPEN = 2;
	public const int BATTLE_SKIT_TYPE_DAILY_BEGIN = 3;
	public const int BATTLE_SKIT_TYPE_EVENT_INFO = 4;
	public const int BATTLE_SKIT_TYPE_NUM = 5;
	/// <summary>
	/// Finish prize types are two flags, lose × 2 + alliance: LOSE_ALLIANCE_RANK is 1 × 2 + 1 = 3.
	/// </summary>
	public const int BATTLE_FIN_PRIZE_TYPE_WIN_PERSONAL_RANK = 0;
	public const int BATTLE_FIN_PRIZE_TYPE_WIN_ALLIANCE_RANK = 1;
	public const int BATTLE_FIN_PRIZE_TYPE_LOSE_PERSONAL_RANK = 2;
	public const int BATTLE_FIN_PRIZE_TYPE_LOSE_ALLIANCE_RANK = 3;
	/// <summary>
	/// View states run 0 to 5 and start with ALREADY_FIN at 0, so an unset value reads as finished.
	/// </summary>
	public const int BATTLE_SCHE_VIEW_STATE_ALREADY_FIN = 0;
	public const int BATTLE_SCHE_VIEW_STATE_NOT_ENTRY_BEGIN = 1;
	public const int BATTLE_SCHE_VIEW_STATE_ENTRY_BEGIN_NOT_ENTRY = 2;
	public const int BATTLE_SCHE_VIEW_STATE_ENTRY_BEGIN_ALREADY_ENTRY = 3;
	public const int BATTLE_SCHE_VIEW_STATE_BATTLE_BEGIN_NOT_JOIN = 4;
	public const int BATTLE_SCHE_VIEW_STATE_BATTLE_BEGIN_ALREADY_JOIN = 5;
	/// <summary>
	/// Skit ids are looked up by value and are not indexes.
	/// </summary>
	public const int SKIT_ID_QUEST_INFO = 3000011;
	public const int SKIT_ID_LOCK_BATTLE = 10000;
	public const int SKIT_ID_ALLIANCE_INFO = 2000;
	public const int SKIT_ID_FRIEND_INFO = 1000;
	public const int SKIT_ID_CARDALBUM_INFO = 4000;
	public const int SKIT_ID_PRACTICE_ARENA_INFO = 4000;
	public const int SKIT_ID_SOCIALMAP_INFO = 4000;
	public const int SKIT_ID_SOCIALMAP_AL_INFO = 4000;
	public const int SKIT_ID_QUESTMAP_INFO = 6000;
	public const int SKIT_ID_BATTLE_QUICK_INFO = 7000;
	public const int SKIT_ID_ACTION_INFO = 5000;
	public const int SKIT_ID_DAILY_BEGIN = 500;
	public const int SKIT_ID_BATTLE_ENTRY_LIMITED = 3000100;
	public const int SKIT_ID_BATTLE_ENTRY_FULLSCALE = 3000110;
	public const int SKIT_ID_BATTLE_OPEN_LIMITED = 3000200;
	public const int SKIT_ID_BATTLE_OPEN_FULLSCALE = 3000210;
	public const int SKIT_ID_BATTLE_END_LIMITED = 3000300;
	public const int SKIT_ID_BATTLE_END_FULLSCALE = 3000310;
	public const int SKIT_ID_PROLOGUE = 101010;
	public const int SKIT_ID_SEASON_CHANGE = 20100;
	public const int SKIT_ID_TUTORIAL_REPLAY = 101010;
	/// <summary>
	/// Buff log actions run 0 to 8.
	/// </summary>
	public const int LOG_BUFF_ACT_NONE = 0;
	public const int LOG_BUFF_ACT_ADD = 1;
	public const int LOG_BUFF_ACT_OFF = 2;
	public const int LOG_BUFF_ACT_ERASE = 3;
	public const int LOG_BUFF_ACT_BREAK = 4;
	public const int LOG_BUFF_ACT_EFFECT = 5;
	public const int LOG_BUFF_ACT_SUB = 6;
	public const int LOG_BUFF_ACT_ADD_ICON = 7;	// ログインデックスで捕捉したアイコンの追加が必用。
	public const int LOG_BUFF_ACT_OFF_ICON = 8;	// ログインデックスで捕捉したアイコンの削除が必用。
	/// <summary>
	/// The first six param buffs equal PARAM_TYPE_MONSTER of the same stat plus one:
	/// PARAM_TYPE_MONSTER_SIEGE 5 logs as 6. From DODGE 7 onward the groups part.
	/// </summary>
	public const int LOG_BUFF_TYPE_NONE = 0;
	public const int LOG_BUFF_TYPE_PARAM_ATTACK_NEAR = 1;
	public const int LOG_BUFF_TYPE_PARAM_ATTACK_FAR = 2;
	public const int LOG_BUFF_TYPE_PARAM_DEFENSE = 3;
	public const int LOG_BUFF_TYPE_PARAM_INTELLI = 4;
	public const int LOG_BUFF_TYPE_PARAM_AGILITY = 5;
	public const int LOG_BUFF_TYPE_PARAM_SIEGE = 6;
	public const int LOG_BUFF_TYPE_PARAM_DODGE = 7;
	public const int LOG_BUFF_TYPE_PARAM_CRITICAL = 8;
	public const int LOG_BUFF_TYPE_PARAM_WEAPON_SP_RATE = 9;
	public const int LOG_BUFF_TYPE_PARAM_WEAPON_SP = 10;
	public const int LOG_BUFF_TYPE_RANGE = 11;
	public const int LOG_BUFF_TYPE_GUARD = 12;
	public const int LOG_BUFF_TYPE_BARRIER = 13;
	public const int LOG_BUFF_TYPE_STAN = 14;
	public const int LOG_BUFF_TYPE_LEADOFF = 15;
	public const int LOG_BUFF_TYPE_COUNTER = 16;
	public const int LOG_BUFF_TYPE_SKILL_ALL_FIRES = 17;
	public const int LOG_BUFF_TYPE_SKILL_PROHIBITED = 18;
	public const int LOG_BUFF_TYPE_SKILL_INVALID = 19;
	public const int LOG_BUFF_TYPE_GUARD_IGNORE = 20;
	public const int LOG_BUFF_TYPE_BARRIER_IGNORE = 21;
	public const int LOG_BUFF_TYPE_CHASE_PREPARATION = 22;
	public const int LOG_BUFF_TYPE_PROVOKE = 23;
	public const int LOG_BUFF_TYPE_DODGE = 24;
	public const int LOG_BUFF_TYPE_POISON = 25;
	public const int LOG_BUFF_TYPE_DEADLY_POISON = 26;
	public const int LOG_BUFF_TYPE_PARAM_GRAPPLE_SENSE = 27;
	public const int LOG_BUFF_TYPE_PARAM_SHOOTING_SENSE = 28;
	public const int LOG_BUFF_TYPE_PARAM_ENDURANCE = 29;
	public const int LOG_BUFF_TYPE_PARAM_ABILITY = 30;
	public const int LOG_BUFF_TYPE_PARAM_REACTION = 31;
	public const int LOG_BUFF_TYPE_PARAM_SKILL_A_APPEAR_RATE = 32;
	public const int LOG_BUFF_TYPE_PARAM_SKILL_S_SUCCESS_RATE = 33;
	public const int LOG_BUFF_TYPE_PARAM_CLAIRSENTIENCE = 34;
	/// <summary>
	/// For 0 to 14, BONUS_TYPE of the same name is this value plus one: PARAM_TYPE_PILOT_CRITICAL
	/// 14 is BONUS_TYPE_PILOT_CRITICAL 15. Past 14 the groups part.
	/// </summary>
	public const int PARAM_TYPE_MONSTER_ATTACK_NEAR = 0;
	public const int PARAM_TYPE_MONSTER_ATTACK_FAR = 1;
	public const int PARAM_TYPE_MONSTER_DEFENSE = 2;
	public const int PARAM_TYPE_MONSTER_INTELLI = 3;
	public const int PARAM_TYPE_MONSTER_AGILITY = 4;
	public const int PARAM_TYPE_MONSTER_SIEGE = 5;
	public const int PARAM_TYPE_MONSTER_WEAPON_SP_RATE = 6;
	public const int PARAM_TYPE_MONSTER_WEAPON_SP = 7;
	public const int PARAM_TYPE_PILOT_ATTACK_NEAR = 8;
	public const int PARAM_TYPE_PILOT_ATTACK_FAR = 9;
	public const int PARAM_TYPE_PILOT_DEFENSE = 10;
	public const int PARAM_TYPE_PILOT_INTELLI = 11;
	public const int PARAM_TYPE_PILOT_AGILITY = 12;
	public const int PARAM_TYPE_PILOT_DODGE = 13;
	public const int PARAM_TYPE_PILOT_CRITICAL = 14;
	public const int PARAM_TYPE_SUPPORTER_INTELLI = 15;
	public const int PARAM_TYPE_MONSTER_SKL_STARTUP_SUCCESS_RATE = 16;
	public const int PARAM_TYPE_MONSTER_SKL_ACTIVE_APPEAR_RATE = 17;
	public const int PARAM_TYPE_NUM = 18;		// 数 末尾に追加する
	public const int PARAM_TYPE_INVALID = -1;		// 無効値、末尾に追記しないこと
	/// <summary>
	/// Five skill groups take three slots each, APPEAR, A, B, so the value is group × 3 + slot with
	/// ACTIVE 0, STARTUP 1, SHIFT 2, PIERCE 3, CLEAVE 4: CLEAVE_B is 4 × 3 + 2 = 14.
	/// </summary>
	public const int SKILLPARAM_TYPE_ACTIVE_APPEAR = 0;
	public const int SKILLPARAM_TYPE_ACTIVE_A = 1;
	public const int SKILLPARAM_TYPE_ACTIVE_B = 2;
	public const int SKILLPARAM_TYPE_STARTUP_APPEAR = 3;
	public const int SKILLPARAM_TYPE_STARTUP_A = 4;
	public const int SKILLPARAM_TYPE_STARTUP_B = 5;
	public const int SKILLPARAM_TYPE_SHIFT_APPEAR = 6;
	public const int SKILLPARAM_TYPE_SHIFT_A = 7;
	public const int SKILLPARAM_TYPE_SHIFT_B = 8;
	public const int SKILLPARAM_TYPE_PIERCE_APPEAR = 9;
	public const int SKILLPARAM_TYPE_PIERCE_A = 10;
	public const int SKILLPARAM_TYPE_PIERCE_B = 11;
	public const int SKILLPARAM_TYPE_CLEAVE_APPEAR = 12;
	public const int SKILLPARAM_TYPE_CLEAVE_A = 13;
	public const int SKILLPARAM_TYPE_CLEAVE_B = 14;
	public const int SKILLPARAM_TYPE_DAMAGE = 15;
	public const int SKILLPARAM_TYPE_WAIT_TURN = 16;
	public const int SKILLPARAM_TYPE_EFFECT_TURN = 17;
	public const int SKILLPARAM_TYPE_NUM = 18;		// 数 末尾に追加する
	public const int SKILLPARAM_TYPE_INVALID = -1;		// 無効値、末尾に追記しないこと。
	/// <summary>
	/// Bonus types run 0 to 34 with BONUS_TYPE_NUM 35 as the count.
	/// </summary>
	public const int BONUS_TYPE_NONE = 0;
	public const int BONUS_TYPE_MONSTER_ATTACK_NEAR = 1;
	public const int BONUS_TYPE_MONSTER_ATTACK_FAR = 2;
	public const int BONUS_TYPE_MONSTER_DEFENSE = 3;
	public const int BONUS_TYPE_MONSTER_INTELLI = 4;
	public const int BONUS_TYPE_MONSTER_AGILITY = 5;
	public const int BONUS_TYPE_MONSTER_SIEGE = 6;
	public const int BONUS_TYPE_MONSTER_WEAPON_SP_RATE = 7;
	public const int BONUS_TYPE_MONSTER_WEAPON_SP = 8;
	public const int BONUS_TYPE_PILOT_ATTACK_NEAR = 9;
	public const int BONUS_TYPE_PILOT_ATTACK_FAR = 10;
	public const int BONUS_TYPE_PILOT_DEFENSE = 11;
	public const int BONUS_TYPE_PILOT_INTELLI = 12;
	public const int BONUS_TYPE_PILOT_AGILITY = 13;
	public const int BONUS_TYPE_PILOT_DODGE = 14;
	public const int BONUS_TYPE_PILOT_CRITICAL = 15;
	public const int BONUS_TYPE_MONSTER_CREATE = 16;
	public const int BONUS_TYPE_MONSTER_EXP = 17;
	public const int BONUS_TYPE_REIGN = 18;
	public const int BONUS_TYPE_MARCH = 19;
	public const int BONUS_TYPE_SKILL_CHANGE = 20;
	public const int BONUS_TYPE_HP = 21;
	public const int BONUS_TYPE_DAMAGE_TO_LSIZE = 22;
	public const int BONUS_TYPE_DAMAGE_CRITICAL = 23;
	public const int BONUS_TYPE_ENEMY_SKILL_PROB_DOWN = 24;
	public const int BONUS_TYPE_SKILL_RATE_STARTUP = 25;
	public const int BONUS_TYPE_SKILL_RATE_ACTIVE = 26;
	public const int BONUS_TYPE_PILOT_EXP = 27;
	public const int BONUS_TYPE_PILOT_FLAG_NEWTYPE = 28;
	public const int BONUS_TYPE_DODGE_RATE = 29;
	public const int BONUS_TYPE_CRITICAL_RATE = 30;
	public const int BONUS_TYPE_MONSTER_EXP_ONLY_VS_PC = 31;
	public const int BONUS_TYPE_PILOT_EXP_ONLY_VS_PC = 32;
	public const int BONUS_TYPE_PILOT_ESP = 33;
	public const int BONUS_TYPE_HIT_RATE = 34;
	public const int BONUS_TYPE_NUM = 35;
	/// <summary>
	/// Monster buff types run 0 to 25; pilot buff types 0 to 3 reuse none of these numbers by
	/// meaning.
	/// </summary>
	public const int MONSTER_BUFF_TYPE_NONE = 0;
	public const int MONSTER_BUFF_TYPE_PARAM = 1;
	public const int MONSTER_BUFF_TYPE_GUARD = 2;
	public const int MONSTER_BUFF_TYPE_BARRIER = 3;
	public const int MONSTER_BUFF_TYPE_STAN = 4;
	public const int MONSTER_BUFF_TYPE_LEADOFF_ATTACK = 5;
	public const int MONSTER_BUFF_TYPE_RANGE = 6;
	public const int MONSTER_BUFF_TYPE_COUNTER = 7;
	public const int MONSTER_BUFF_TYPE_SKILL_ALL_FIRES = 8;
	public const int MONSTER_BUFF_TYPE_SKILL_PROHIBITED = 9;
	public const int MONSTER_BUFF_TYPE_SKILL_INVALID = 10;
	public const int MONSTER_BUFF_TYPE_GUARD_IGNORE = 11;
	public const int MONSTER_BUFF_TYPE_BARRIER_IGNORE = 12;
	public const int MONSTER_BUFF_TYPE_CHASE_PREPARATION = 13;
	public const int MONSTER_BUFF_TYPE_PROVOKE = 14;
	public const int MONSTER_BUFF_TYPE_POISON = 15;
	public const int MONSTER_BUFF_TYPE_DEADLY_POISON = 16;
	public const int MONSTER_BUFF_TYPE_CHASE_PREPARATION_FRONT = 17;
	public const int MONSTER_BUFF_TYPE_CHASE_PREPARATION_BACK = 18;
	public const int MONSTER_BUFF_TYPE_ATTACK_SKILL = 19;
	public const int MONSTER_BUFF_TYPE_DODGE_RATE = 20;
	public const int MONSTER_BUFF_TYPE_CRITICAL_RATE = 21;
	public const int MONSTER_BUFF_TYPE_DAMAGE_REDUCE = 22;
	public const int MONSTER_BUFF_TYPE_EX_ATTACK = 23;
	public const int MONSTER_BUFF_TYPE_GUARD_IGNORE_IGNORE_SKILL = 24;
	public const int MONSTER_BUFF_TYPE_BARRIER_IGNORE_IGNORE_SKILL = 25;
	public const int PILOT_BUFF_TYPE_NONE = 0;
	public const int PILOT_BUFF_TYPE_PARAM = 1;
	public const int PILOT_BUFF_TYPE_DODGE_RATE = 2;
	public const int PILOT_BUFF_TYPE_CRITICAL_RATE = 3;
	/// <summary>
	/// Initial tile state: none 0, land 1, obstacle 2.
	/// </summary>
	public const int TOWN_TILE_INIT_NONE = 0;
	public const int TOWN_TILE_INIT_LAND = 1;
	public const int TOWN_TILE_INIT_OBSTACLE = 2;
	/// <summary>
	/// Tile flags span 60 columns.
	/// </summary>
	public const int TOWN_TILE_FLAG_MAX_COL = 60;
	public const int NATION_BONUS_EXTRA_COST_LIMIT = 2;
	/// <summary>
	/// The received pair declares 1 before 0; received is 1, not received 0.
	/// </summary>
	public const int BATTLE_RANK_PRIZE_RECEIVED = 1;
	public const int BATTLE_RANK_PRIZE_NOT_RECEIVED = 0;
	/// <summary>
	/// These start at 1 with no empty member and place FORTRESS at 3, unlike FIELD_STATE where it
	/// is 2.
	/// </summary>
	public const int TMP_FIELD_STATE_LAND = 1;
	public const int TMP_FIELD_STATE_TOWER = 2;
	public const int TMP_FIELD_STATE_FORTRESS = 3;
	public const int TMP_FIELD_STATE_CASTLE = 4;
	/// <summary>
	/// Event types run 0 to 9.
	/// </summary>
	public const int EVENT_TYPE_BATTLE_COLLECT_CONTAINER = 0;
	public const int EVENT_TYPE_BATTLE_DEFEAT_NPCUNIT_NORMAL = 1;
	public const int EVENT_TYPE_BATTLE_DEFEAT_NPCUNIT_SP = 2;
	public const int EVENT_TYPE_ACTPLAY_MISSION_CLEAR = 3;		// ◆未使用
	public const int EVENT_TYPE_BATTLE_RAID = 4;
	public const int EVENT_TYPE_BATTLE_COLLECT_BATTLE_SCORE = 5;
	public const int EVENT_TYPE_BATTLE_DEFEAT_NPCUNIT_TGTACE = 6;
	public const int EVENT_TYPE_ARENA = 7;			// ◆闘技場
	public const int EVENT_TYPE_BATTLE_DEFEAT_NPCUNIT_NORMAL_2 = 8;
	public const int EVENT_TYPE_BATTLE_AL_RAID = 9;		// ◆同盟戦
	/// <summary>
	/// Event group: personal 0, alliance 1.
	/// </summary>
	public const int EVENT_GROUP_TYPE_PERSONAL = 0;
	public const int EVENT_GROUP_TYPE_ALLIANCE = 1;
	public const int FIELD_ID_INBASE_NOBATTLE = 0;
	/// <summary>
	/// Notice types run 0 to 5; notice categories are normal 0 and daily 1.
	/// </summary>
	public const int NOTICE_TYPE_POPUP_TOWN = 0;
	public const int NOTICE_TYPE_SKIT_TOWN = 1;
	public const int NOTICE_TYPE_SKIT_BATTLEMENU = 2;
	public const int NOTICE_TYPE_SKIT_TOWN_BATTLE_BEGINNER = 3;
	public const int NOTICE_TYPE_SKIT_FIELD_MAP = 4;
	public const int NOTICE_TYPE_POPUP_WEBVIEW_TOWN = 5;
	public const int NOTICE_CATEGORY_NOMAL = 0;
	public const int NOTICE_CATEGORY_DAILY = 1;
	/// <summary>
	/// Entry states rise entry 0, joined 1, finished 2.
	/// </summary>
	public const int BATTLE_ENTRY_STATE_ENTRY = 0;
	public const int BATTLE_ENTRY_STATE_JOIN_BATTLE = 1;
	public const int BATTLE_ENTRY_STATE_FIN_BATTLE = 2;
	public const int BATTLE_AREA_PRIZE_TYPE_SIEGE_AREA = 0;
	public const int BATTLE_AREA_PRIZE_TYPE_SAVE_AREA = 1;
	/// <summary>
	/// Event point slots are zero-based, 0 and 1, with NUM 2.
	/// </summary>
	public const int BATTLE_EVENT_POINT_IDX_1ST = 0;
	public const int BATTLE_EVENT_POINT_IDX_2ND = 1;
	public const int BATTLE_EVENT_POINT_IDX_NUM = 2;
	/// <summary>
	/// Calendar types run 0 to 3.
	/// </summary>
	public const int BATTLE_CALENDER_TYPE_NOTFIN_DAY_LIMITED = 0;
	public const int BATTLE_CALENDER_TYPE_NOTFIN_DAY_FULLSCALE = 1;
	public const int BATTLE_CALENDER_TYPE_NEXTWEEK = 2;
	public const int BATTLE_CALENDER_TYPE_FIN_DAY = 3;
	/// <summary>
	/// Raid NPC status rises standby, battle, runaway, defeated as 0 to 3.
	/// </summary>
	public const int EVENT_RAID_NPC_UNIT_STATUS_STANDBY = 0;
	public const int EVENT_RAID_NPC_UNIT_STATUS_BATTLE = 1;
	public const int EVENT_RAID_NPC_UNIT_STATUS_RUNAWAY = 2;
	public const int EVENT_RAID_NPC_UNIT_STATUS_DEFEATED = 3;
	public const int REIGN_LAND_GET = 1;
	public const int REIGN_LAND_LEAVE = 1;
	/// <summary>
	/// Here a commander move from the castle is 2, while COMMANDER_MOVE_TYPE_FROM_CASTLE is 1; the
	/// two groups are numbered on their own.
	/// </summary>
	public const int REIGN_COMMANDER_MOVE_FROM_CASTLE = 2;
	/// <summary>
	/// Event menus: town, battle, action, unit, gacha as 0 to 4.
	/// </summary>
	public const int EVENT_MENU_TOWN = 0;
	public const int EVENT_MENU_BATTLE = 1;
	public const int EVENT_MENU_ACTPLAY = 2;
	public const int EVENT_MENU_UNIT = 3;
	public const int EVENT_MENU_GACHA = 4;
	/// <summary>
	/// Banner type: normal 0, event 1; URL types run 0 to 3.
	/// </summary>
	public const int BANNER_TYPE_NORMAL = 0;
	public const int BANNER_TYPE_EVENT = 1;
	public const int BANNER_URL_TYPE_POPUP_WEB = 0;
	public const int BANNER_URL_TYPE_SERVLET = 1;
	public const int BANNER_URL_TYPE_POPUP_EVENTPT = 2;
	public const int BANNER_URL_TYPE_ENQUETE_WEB = 3;
	/// <summary>
	/// CP purchase prize timing runs 0 to 4; login prize timing uses DAILY 1, not 2 as here.
	/// </summary>
	public const int CP_BUY_PRIZE_ADD_TYPE_NONE = 0;
	public const int CP_BUY_PRIZE_ADD_TYPE_ALWAYS = 1;
	public const int CP_BUY_PRIZE_ADD_TYPE_DAILY = 2;
	public const int CP_BUY_PRIZE_ADD_TYPE_FIRST_IN_CAMPAIN = 3;
	public const int CP_BUY_PRIZE_ADD_TYPE_FIRST_FROM_BEGIN = 4;
	public const int LOGIN_PRIZE_ADD_TYPE_NONE = 0;
	public const int LOGIN_PRIZE_ADD_TYPE_DAILY = 1;
	public const int LOGIN_PRIZE_ADD_TYPE_FIRST_IN_CAMPAIN = 2;
	public const int LOGIN_PRIZE_ADD_TYPE_DAILY_DAY_COUNTUP = 3;
	/// <summary>
	/// Unit edit view types run 0 to 4.
	/// </summary>
	public const int UNITEDIT_VIEWTYPE_NORMAL = 0;
	public const int UNITEDIT_VIEWTYPE_EVENT_RAID = 1;
	public const int UNITEDIT_VIEWTYPE_EVENT_RAID_ALLIANCE = 2;
	public const int UNITEDIT_VIEWTYPE_ARENA = 3;
	public const int UNITEDIT_VIEWTYPE_PRACTICE_ARENA = 4;
	/// <summary>
	/// Event point types run 0 to 2 with NUM 3.
	/// </summary>
	public const int EVENT_POINT_TYPE_SCORE = 0;
	public const int EVENT_POINT_TYPE_RANK = 1;
	public const int EVENT_POINT_TYPE_SCORE_AL = 2;
	public const int EVENT_POINT_TYPE_NUM = 3;
	/// <summary>
	/// Action id types: mission 0, then ranks 1 to 4.
	/// </summary>
	public const int EVENT_ACTPLAY_ID_TYPE_MISSION = 0;
	public const int EVENT_ACTPLAY_ID_TYPE_RANK_ALL = 1;
	public const int EVENT_ACTPLAY_ID_TYPE_RANK_NORMAL = 2;
	public const int EVENT_ACTPLAY_ID_TYPE_RANK_SPECIAL = 3;
	public const int EVENT_ACTPLAY_ID_TYPE_RANK_EVENT = 4;
	/// <summary>
	/// Epilogue case 0 always shows; data type 0 is text.
	/// </summary>
	public const int EPILOGUE_VIEW_CASE_ALWAYS = 0;
	public const int EPILOGUE_VIEW_CASE_ONLY_WIN = 1;
	public const int EPILOGUE_VIEW_CASE_ONLY_LOSE = 2;
	public const int EPILOGUE_DATA_TYPE_TEXT = 0;
	public const int EPILOGUE_DATA_TYPE_IMAGE = 1;
	public const int EPILOGUE_DATA_TYPE_TEXT_TOPRANK = 2;
	/// <summary>
	/// Ace pilot level thresholds rise 1 to 85, all within PILOT_LEVEL_MIN to MAX.
	/// </summary>
	public const int ACE_PILOT_LV_1 = 1;
	public const int ACE_PILOT_LV_5 = 5;
	public const int ACE_PILOT_LV_10 = 10;
	public const int ACE_PILOT_LV_20 = 20;
	public const int ACE_PILOT_LV_30 = 30;
	public const int ACE_PILOT_LV_40 = 40;
	public const int ACE_PILOT_LV_50 = 50;
	public const int ACE_PILOT_LV_60 = 60;
	public const int ACE_PILOT_LV_70 = 70;
	public const int ACE_PILOT_LV_85 = 85;
	/// <summary>
	/// Rival types are zero-based, 0 to 2 with NUM 3 as the count.
	/// </summary>
	public const int EVENT_ARENA_RIVAL_TYPE_HIGH = 0;	// 上位
	public const int EVENT_ARENA_RIVAL_TYPE_MIDDLE = 1;	// 中位
	public const int EVENT_ARENA_RIVAL_TYPE_LOW = 2;	// 下位
	public const int EVENT_ARENA_RIVAL_TYPE_NUM = 3;	// 総数
	/// <summary>
	/// Chain bonus slots are zero-based, so place n is n - 1: 4th is 3, and NUM 4 is the count.
	/// </summary>
	public const int EVENT_ARENA_CHAINBONUS_TYPE_1ST = 0;	// 1位
	public const int EVENT_ARENA_CHAINBONUS_TYPE_2ND = 1;	// 2位
	public const int EVENT_ARENA_CHAINBONUS_TYPE_3RD = 2;	// 3位
	public const int EVENT_ARENA_CHAINBONUS_TYPE_4TH = 3;	// 4位
	public const int EVENT_ARENA_CHAINBONUS_TYPE_NUM = 4;	// 総数
	/// <summary>
	/// Mix type GROW is 0 and LEARN 1.
	/// </summary>
	public const int SKILL_MIX_TYPE_GROW = 0;
	public const int SKILL_MIX_TYPE_LEARN = 1;
	/// <summary>
	/// Supporter state: wait 0, in a unit 1, with no auction or present state.
	/// </summary>
	public const int SUPPORTER_STATE_WAIT = 0;
	public const int SUPPORTER_STATE_UNIT = 1;
	/// <summary>
	/// Supporter skill indexes are zero-based, 0 to 4 with NUM 5 equal to
	/// SUPPORTER_SKILL_EQUIP_MAX, unlike the one-based SKILL_IDX.
	/// </summary>
	public const int SUPPORTER_SKILL_IDX_1ST = 0;
	public const int SUPPORTER_SKILL_IDX_2ND = 1;
	public const int SUPPORTER_SKILL_IDX_3RD = 2;
	public const int SUPPORTER_SKILL_IDX_4TH = 3;
	public const int SUPPORTER_SKILL_IDX_5TH = 4;
	public const int SUPPORTER_SKILL_IDX_NUM = 5;
	/// <summary>
	/// Supporter levels run 1 to 20, well below the 99 cap for monsters and pilots.
	/// </summary>
	public const int SUPPORTER_LEVEL_MIN = 1;
	public const int SUPPORTER_LEVEL_MAX = 20;
	public const int SUPPORTER_DELETE_CAUSE_UNKNOWN = 0;
	public const int SUPPORTER_DELETE_CAUSE_USER_SELECT = 1;
	public const int SUPPORTER_DELETE_CAUSE_ABILITY_LEVELUP = 2;
	public const int SUPPORTER_DELETE_CAUSE_AUCTION = 3;
	public const int SUPPORTER_DELETE_CAUSE_SUPPORTER_LEVELUP = 4;
	/// <summary>
	/// Coin display: none 0, normal 1, rare 2.
	/// </summary>
	public const int MARKET_COIN_DISP_TYPE_NONE = 0;
	public const int MARKET_COIN_DISP_TYPE_NORMAL = 1;
	public const int MARKET_COIN_DISP_TYPE_RARE = 2;
	/// <summary>
	/// Lineup: card 0, other 1; market state ENABLE is 0 and each other state names the reason for
	/// refusal.
	/// </summary>
	public const int MARKET_LINEUP_TYPE_CARD = 0;
	public const int MARKET_LINEUP_TYPE_OTHER = 1;
	public const int MARKET_STATE_ENABLE = 0;
	public const int MARKET_STATE_LIMIT_NUM_OVER = 1;
	public const int MARKET_STATE_LACK_MARKET_COIN = 2;
	public const int MARKET_STATE_OUT_OF_DATE = 3;
	/// <summary>
	/// Five active units out of 25 in total.
	/// </summary>
	public const int UNIT_ACTIVE_NUM_MAX = 5;
	public const int UNIT_TOTAL_NUM_MAX = 25;
	public const int SUPPORTER_SKILL_EQUIP_MAX = 5;
	/// <summary>
	/// Talk category 0 is none; battle begin is 1.
	/// </summary>
	public const int SUPPORTER_TALK_CATEGORY_NONE = 0;
	public const int SUPPORTER_TALK_CATEGORY_BATTLE_BEGIN = 1;
	/// <summary>
	/// From 1 to 10 each PHY effect has a BREAK twin 16 higher in the same ATK, DEF, AGI, INT,
	/// SIEGE order, up then down: SIEGE_DOWN_PHY 10 pairs with SIEGE_DOWN_BREAK 26. These numbers
	/// differ from SKILL_FUNC_TYPE of the same name.
	/// </summary>
	public const int SUPPORTER_SKILL_FUNC_TYPE_NONE = 0;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ATK_UP_PHY = 1;
	public const int SUPPORTER_SKILL_FUNC_TYPE_DEF_UP_PHY = 2;
	public const int SUPPORTER_SKILL_FUNC_TYPE_AGI_UP_PHY = 3;
	public const int SUPPORTER_SKILL_FUNC_TYPE_INT_UP_PHY = 4;
	public const int SUPPORTER_SKILL_FUNC_TYPE_SIEGE_UP_PHY = 5;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ATK_DOWN_PHY = 6;
	public const int SUPPORTER_SKILL_FUNC_TYPE_DEF_DOWN_PHY = 7;
	public const int SUPPORTER_SKILL_FUNC_TYPE_AGI_DOWN_PHY = 8;
	public const int SUPPORTER_SKILL_FUNC_TYPE_INT_DOWN_PHY = 9;
	public const int SUPPORTER_SKILL_FUNC_TYPE_SIEGE_DOWN_PHY = 10;
	public const int SUPPORTER_SKILL_FUNC_TYPE_OPENING_AGI_UP_PHY = 11;
	public const int SUPPORTER_SKILL_FUNC_TYPE_GUARD = 12;
	public const int SUPPORTER_SKILL_FUNC_TYPE_BARRIER = 13;
	public const int SUPPORTER_SKILL_FUNC_TYPE_GUARD_IGNORE = 14;
	public const int SUPPORTER_SKILL_FUNC_TYPE_COUNTER_PIERCE = 15;
	public const int SUPPORTER_SKILL_FUNC_TYPE_COUNTER_CLEAVE = 16;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ATK_UP_BREAK = 17;
	public const int SUPPORTER_SKILL_FUNC_TYPE_DEF_UP_BREAK = 18;
	public const int SUPPORTER_SKILL_FUNC_TYPE_AGI_UP_BREAK = 19;
	public const int SUPPORTER_SKILL_FUNC_TYPE_INT_UP_BREAK = 20;
	public const int SUPPORTER_SKILL_FUNC_TYPE_SIEGE_UP_BREAK = 21;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ATK_DOWN_BREAK = 22;
	public const int SUPPORTER_SKILL_FUNC_TYPE_DEF_DOWN_BREAK = 23;
	public const int SUPPORTER_SKILL_FUNC_TYPE_AGI_DOWN_BREAK = 24;
	public const int SUPPORTER_SKILL_FUNC_TYPE_INT_DOWN_BREAK = 25;
	public const int SUPPORTER_SKILL_FUNC_TYPE_SIEGE_DOWN_BREAK = 26;
	public const int SUPPORTER_SKILL_FUNC_TYPE_GUARD_BREAK = 27;
	public const int SUPPORTER_SKILL_FUNC_TYPE_BARRIER_BREAK = 28;
	public const int SUPPORTER_SKILL_FUNC_TYPE_COUNTER_BREAK = 29;
	public const int SUPPORTER_SKILL_FUNC_TYPE_STAN_BREAK = 30;
	public const int SUPPORTER_SKILL_FUNC_TYPE_HP_HEAL_PHY = 31;
	public const int SUPPORTER_SKILL_FUNC_TYPE_HP_HEAL_PHY_NOW = 32;
	public const int SUPPORTER_SKILL_FUNC_TYPE_STAN = 33;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_ATK_UP_DOWN_PHY = 34;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_DEF_UP_DOWN_PHY = 35;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_AGI_UP_DOWN_PHY = 36;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_INT_UP_DOWN_PHY = 37;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_SIEGE_UP_DOWN_PHY = 38;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_RANGE_UP_DOWN_PHY = 39;
	public const int SUPPORTER_SKILL_FUNC_TYPE_BARRIER_IGNORE = 40;
	public const int SUPPORTER_SKILL_FUNC_TYPE_CHASE_PREPARATION = 41;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PROVOKE = 42;
	public const int SUPPORTER_SKILL_FUNC_TYPE_POISON = 43;
	public const int SUPPORTER_SKILL_FUNC_TYPE_DEADLY_POISON = 44;
	public const int SUPPORTER_SKILL_FUNC_TYPE_CHASE_PREPARATION_FRONT = 45;
	public const int SUPPORTER_SKILL_FUNC_TYPE_CHASE_PREPARATION_BACK = 46;
	/// <summary>
	/// After ALL 47 the colour cost-ups are 48 plus ATTR_COLOR: AQUA 2 gives 50.
	/// </summary>
	public const int SUPPORTER_SKILL_FUNC_TYPE_UNIT_COST_UP_ALL = 47;
	public const int SUPPORTER_SKILL_FUNC_TYPE_UNIT_COST_UP_BLUE = 48;
	public const int SUPPORTER_SKILL_FUNC_TYPE_UNIT_COST_UP_GREEN = 49;
	public const int SUPPORTER_SKILL_FUNC_TYPE_UNIT_COST_UP_AQUA = 50;
	public const int SUPPORTER_SKILL_FUNC_TYPE_UNIT_COST_UP_PURPLE = 51;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ACTIVE_SKL_APPEAR_RATE_UP = 52;
	public const int SUPPORTER_SKILL_FUNC_TYPE_ACTIVE_SKL_APPEAR_RATE_DOWN = 53;
	public const int SUPPORTER_SKILL_FUNC_TYPE_STARTUP_SKL_SUCCESS_RATE_UP = 54;
	public const int SUPPORTER_SKILL_FUNC_TYPE_STARTUP_SKL_SUCCESS_RATE_DOWN = 55;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_HITRATE_UP_DOWN_PHY = 56;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_ACTIVE_SKL_APPEAR_RATE_UP_DOWN = 57;
	public const int SUPPORTER_SKILL_FUNC_TYPE_PF_STARTUP_SKL_SUCCESS_RATE_UP_DOWN = 58;
	/// <summary>
	/// Supporter targets skip the SELF members of SKILL_TARGET_TYPE, so FRIENDLY is 2 here.
	/// </summary>
	public const int SUPPORTER_SKILL_TARGET_TYPE_ENEMY = 0;
	public const int SUPPORTER_SKILL_TARGET_TYPE_ENEMY_ALL = 1;
	public const int SUPPORTER_SKILL_TARGET_TYPE_FRIENDLY = 2;
	public const int SUPPORTER_SKILL_TARGET_TYPE_FRIENDLY_ALL = 3;
	public const int SUPPORTER_SKILL_TARGET_TYPE_ENEMY_FRIENDY = 4;
	public const int SUPPORTER_SKILL_TARGET_TYPE_ENEMY_FRIENDLY_ALL = 5;
	/// <summary>
	/// Sub-target 0 is none; 1 limits the effect to the riding pilot.
	/// </summary>
	public const int SUPPORTER_SKILL_TARGET_SUB_NONE = 0;
	public const int SUPPORTER_SKILL_TARGET_SUB_RIDE_PILOT_ONLY = 1;
	/// <summary>
	/// Card views: normal, in depot, auction, lineup as 0 to 3.
	/// </summary>
	public const int CARD_VIEWTYPE_NORMAL = 0;
	public const int CARD_VIEWTYPE_IN_DEPOT = 1;
	public const int CARD_VIEWTYPE_AUCTION = 2;
	public const int CARD_VIEWTYPE_LINEUP = 3;
	/// <summary>
	/// Battle event type: none 0, arena 1, raid 2; these differ from EVENT_TYPE, where arena is 7
	/// and raid 4.
	/// </summary>
	public const int BATTLE_EVENT_TYPE_NONE = 0;
	public const int BATTLE_EVENT_TYPE_ARENA = 1;
	public const int BATTLE_EVENT_TYPE_RAID = 2;
	/// <summary>
	/// Campaign bonus kinds run 0 to 3.
	/// </summary>
	public const int CAMPAIGN_CP_BONUS = 0;
	public const int CAMPAIGN_BATTLE_BONUS = 1;
	public const int CAMPAIGN_SKILL_LEAM_BONUS = 2;
	public const int CAMPAIGN_SKILL_MIX_BONUS = 3;
	/// <summary>
	/// Top-rank type: personal defeat 0, alliance defeat 1.
	/// </summary>
	public const int SEASON_TOPRANK_TYPE_PERSONAL_DEFEAT = 0;
	public const int SEASON_TOPRANK_TYPE_ALLIANCE_DEFEAT = 1;
	/// <summary>
	/// Event bonus slots are zero-based, BONUS1 to BONUS5 as 0 to 4, with BATTLE_EVENT_MAX 5 as the
	/// count.
	/// </summary>
	public const int BATTLE_EVENT_BONUS1 = 0;
	public const int BATTLE_EVENT_BONUS2 = 1;
	public const int BATTLE_EVENT_BONUS3 = 2;
	public const int BATTLE_EVENT_BONUS4 = 3;
	public const int BATTLE_EVENT_BONUS5 = 4;
	public const int BATTLE_EVENT_MAX = 5;
	/// <summary>
	/// The four colour views are 6 plus ATTR_COLOR: GREEN 1 gives 7 and PURPLE 3 gives 9.
	/// </summary>
	public const int GACHA_TICKET_VIEW_TYPE_GOLD = 0;
	public const int GACHA_TICKET_VIEW_TYPE_SILVER = 1;
	public const int GACHA_TICKET_VIEW_TYPE_STARTUP_MS = 2;
	public const int GACHA_TICKET_VIEW_TYPE_STARTUP_PL = 3;
	public const int GACHA_TICKET_VIEW_TYPE_HALO = 4;
	public const int GACHA_TICKET_VIEW_TYPE_NORMAL = 5;
	public const int GACHA_TICKET_VIEW_TYPE_BLUE = 6;
	public const int GACHA_TICKET_VIEW_TYPE_GREEN = 7;
	public const int GACHA_TICKET_VIEW_TYPE_AQUA = 8;
	public const int GACHA_TICKET_VIEW_TYPE_PURPLE = 9;
	/// <summary>
	/// Rank use type: none 0, personal 1.
	/// </summary>
	public const int EVENT_USE_RANK_TYPE_NONE = 0;
	public const int EVENT_USE_RANK_TYPE_PERSONAL = 1;
	/// <summary>
	/// Help buttons run 0 to 1 with NUM 2.
	/// </summary>
	public const int HELP_BUTTON_TYPE_FRIEND = 0;
	public const int HELP_BUTTON_TYPE_BATTLE_QUICK = 1;
	public const int HELP_BUTTON_TYPE_NUM = 2;
	/// <summary>
	/// Alliance ranking status rises begin, merge begin, merge end as 0 to 2.
	/// </summary>
	public const int BATTLE_EVENT_AL_RANKING_STATUS_BEGIN = 0;
	public const int BATTLE_EVENT_AL_RANKING_STATUS_MERGE_BEGIN = 1;
	public const int BATTLE_EVENT_AL_RANKING_STATUS_MERGE_END = 2;
	/// <summary>
	/// Mix list: deck 0, present box 1.
	/// </summary>
	public const int MIX_LIST_TYPE_DECK = 0;
	public const int MIX_LIST_TYPE_PRESENTBOX = 1;
	/// <summary>
	/// Practice arena types run 0 to 2 with NUM 3.
	/// </summary>
	public const int PRACTICE_ARENA_TYPE_LAND = 0;
	public const int PRACTICE_ARENA_TYPE_TOWER = 1;
	public const int PRACTICE_ARENA_TYPE_EXAM = 2;
	public const int PRACTICE_ARENA_TYPE_NUM = 3;
	/// <summary>
	/// V2 modes run 0 to 14 in step order.
	/// </summary>
	public const int TUTORIAL_V2_MODE_NONE = 0;
	public const int TUTORIAL_V2_MODE_PROLOGUE = 1;
	public const int TUTORIAL_V2_MODE_BATTLE_WATCH = 2;
	public const int TUTORIAL_V2_MODE_ACTION_START = 3;
	public const int TUTORIAL_V2_MODE_ACTION_END = 4;
	public const int TUTORIAL_V2_MODE_GACHA_START = 5;
	public const int TUTORIAL_V2_MODE_GACHA_END = 6;
	public const int TUTORIAL_V2_MODE_UNIT_SET = 7;
	public const int TUTORIAL_V2_MODE_BATTLE_JOIN = 8;
	public const int TUTORIAL_V2_MODE_BATTLE_SORTIE = 9;
	public const int TUTORIAL_V2_MODE_TOWN_HARVEST = 10;
	public const int TUTORIAL_V2_MODE_TOWN_BUILD_REPAIR = 11;
	public const int TUTORIAL_V2_MODE_TOWN_END = 12;
	public const int TUTORIAL_V2_MODE_UNIT_REPAIR = 13;
	public const int TUTORIAL_V2_MODE_FINISH = 14;
	/// <summary>
	/// V2 skit phases run 0 to 28 in step order.
	/// </summary>
	public const int TUTORIAL_V2_SKIT_PHASE_PROLOGUE = 0;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_WATCH_1 = 1;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_WATCH_2 = 2;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_WATCH_3 = 3;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_WATCH_4 = 4;
	public const int TUTORIAL_V2_SKIT_PHASE_ACTION_1 = 5;
	public const int TUTORIAL_V2_SKIT_PHASE_ACTION_2 = 6;
	public const int TUTORIAL_V2_SKIT_PHASE_ACTION_3 = 7;
	public const int TUTORIAL_V2_SKIT_PHASE_ACTION_4 = 8;
	public const int TUTORIAL_V2_SKIT_PHASE_GACHA_1 = 9;
	public const int TUTORIAL_V2_SKIT_PHASE_GACHA_2 = 10;
	public const int TUTORIAL_V2_SKIT_PHASE_GACHA_3 = 11;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_1 = 12;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_2 = 13;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_3 = 14;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_4 = 15;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_5 = 16;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_6 = 17;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_7 = 18;
	public const int TUTORIAL_V2_SKIT_PHASE_BATTLE_JOIN_8 = 19;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_1 = 20;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_2 = 21;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_3 = 22;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_4 = 23;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_5 = 24;
	public const int TUTORIAL_V2_SKIT_PHASE_TOWN_6 = 25;
	public const int TUTORIAL_V2_SKIT_PHASE_UNIT_REPAIR_1 = 26;
	public const int TUTORIAL_V2_SKIT_PHASE_UNIT_REPAIR_2 = 27;
	public const int TUTORIAL_V2_SKIT_PHASE_COMPLETE = 28;
	/// <summary>
	/// V2 field types run 0 to 5; the town, unit list, report detail and gacha groups below each
	/// restart at 0.
	/// </summary>
	public const int TUTORIAL_V2_FIELD_TYPE_EXHIBITION_FIRST = 0;
	public const int TUTORIAL_V2_FIELD_TYPE_EXHIBITION_AFTER_BATTLE = 1;
	public const int TUTORIAL_V2_FIELD_TYPE_OWN_FIRST = 2;
	public const int TUTORIAL_V2_FIELD_TYPE_OWN_AFTER_UNITACTIVE = 3;
	public const int TUTORIAL_V2_FIELD_TYPE_OWN_AFTER_BATTLE = 4;
	public const int TUTORIAL_V2_FIELD_TYPE_OWN_MORE_AFTER = 5;
	public const int TUTORIAL_V2_TOWN_TYPE_ACTION = 0;
	public const int TUTORIAL_V2_TOWN_TYPE_TILE_TOUCH = 1;
	public const int TUTORIAL_V2_TOWN_TYPE_BUILD = 2;
	public const int TUTORIAL_V2_TOWN_TYPE_BEFORE_RECOVERY = 3;
	public const int TUTORIAL_V2_TOWN_TYPE_AFTER_RECOVERY = 4;
	public const int TUTORIAL_V2_UNITLIST_TYPE_MONSTER_SET = 0;
	public const int TUTORIAL_V2_UNITLIST_TYPE_MONSTER_RECOVERY = 1;
	public const int TUTORIAL_V2_REPORTDETAIL_TYPE_EXHIBITION = 0;
	public const int TUTORIAL_V2_REPORTDETAIL_TYPE_OWN = 1;
	public const int TUTORIAL_V2_GACHA_TYPE_BEFORE_EXEC = 0;
	public const int TUTORIAL_V2_GACHA_TYPE_AFTER_EXEC = 1;
	/// <summary>
	/// Search value type: none 0, daily begin day id 1.
	/// </summary>
	public const int REPORT_SEARCH_VALUE_TYPE_NONE = 0;
	public const int REPORT_SEARCH_VALUE_TYPE_DAILY_BEGIN_DAY_ID = 1;
	/// <summary>
	/// Sides count NONE too: MAX 3 sizes an array indexed by side, with slot 0 left for none.
	/// </summary>
	public const int BATTLE_QUICK_SIDE_NONE = 0;
	public const int BATTLE_QUICK_SIDE_1ST = 1;
	public const int BATTLE_QUICK_SIDE_2ND = 2;
	public const int BATTLE_QUICK_SIDE_MAX = 3;
	/// <summary>
	/// Point window tabs run 0 to 3.
	/// </summary>
	public const int EVENT_PTWINDOW_TAB_TYPE_POINT_PRIZE = 0;
	public const int EVENT_PTWINDOW_TAB_TYPE_RANK_OWN = 1;
	public const int EVENT_PTWINDOW_TAB_TYPE_RANK_PRIZE = 2;
	public const int EVENT_PTWINDOW_TAB_TYPE_RANK_RANKING = 3;
	/// <summary>
	/// Team death match 0 is the only quick battle type here.
	/// </summary>
	public const int BATTLE_QUICK_TYPE_TEAM_DEATH_MATCH = 0;
	/// <summary>
	/// Name flag: hidden 0, open 1.
	/// </summary>
	public const int UNIT_NAME_OPEN_FLAG_HIDE = 0;
	public const int UNIT_NAME_OPEN_FLAG_OPEN = 1;
	/// <summary>
	/// Alliance map filters and the user map filters each start at ALL 0, so an unset filter shows
	/// everything.
	/// </summary>
	public const int SOCIALMAP_AL_FILTER_TYPE_ALL = 0;
	public const int SOCIALMAP_AL_FILTER_TYPE_ALONE = 1;
	public const int SOCIALMAP_AL_FILTER_TYPE_INVITE = 2;
	public const int SOCIALMAP_AL_FILTER_TYPE_RECRUIT = 3;
	public const int SOCIALMAP_AL_FILTER_ALLEVEL_ALL = 0;
	public const int SOCIALMAP_AL_FILTER_ALLEVEL_HIGHER = 1;
	public const int SOCIALMAP_AL_FILTER_ALLEVEL_LOWER = 2;
	public const int SOCIALMAP_AL_TAG_TYPE_NONE = 0;
	public const int SOCIALMAP_AL_TAG_TYPE_INVITE = 1;
	public const int SOCIALMAP_AL_TAG_TYPE_RECRUIT = 2;
	public const int SOCIALMAP_FILTER_TYPE_ALL = 0;
	public const int SOCIALMAP_FILTER_TYPE_ALLIANCE_MEMBER = 1;
	public const int SOCIALMAP_FILTER_BATTLEVEL_ALL = 0;
	public const int SOCIALMAP_FILTER_BATTLEVEL_HIGHER = 1;
	public const int SOCIALMAP_FILTER_BATTLEVEL_LOWER = 2;
	/// <summary>
	/// Skit replay type 0 is none; map and alliance map are 1 and 2.
	/// </summary>
	public const int DISPINFO_SKIT_REPLAY_TYPE_NONE = 0;
	public const int DISPINFO_SKIT_REPLAY_TYPE_SOCIALMAP = 1;
	public const int DISPINFO_SKIT_REPLAY_TYPE_SOCIALMAP_AL = 2;
	/// <summary>
	/// Present box deletion causes start with RECEIVE 0, so a deletion with no stated cause reads
	/// as a receipt.
	/// </summary>
	public const int PRESENTBOX_DELETE_CAUSE_RECEIVE = 0;
	public const int PRESENTBOX_DELETE_CAUSE_SELL = 1;
	public const int PRESENTBOX_DELETE_CAUSE_SKILL_LEVELUP = 2;
	public const int PRESENTBOX_DELETE_CAUSE_SKILL_LEARN = 3;
	/// <summary>
	/// Report display: single 0, multiple 1.
	/// </summary>
	public const int BATTLE_REPORT_DISP_TYPE_SINGLE = 0;
	public const int BATTLE_REPORT_DISP_TYPE_MULTIPLE = 1;
}
