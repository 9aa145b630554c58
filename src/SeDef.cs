/// <summary>
/// 効果音の番号
/// </summary>
public class SeDef
{
	/// <summary>
	/// Sentinel meaning no sound; at -1 it lies outside the 0-based id range that every other
	/// constant fills.
	/// </summary>
	public const int SE_NONE = -1;
	/// <summary>
	/// Ids 0 to 122 are sorted by prefix and then by name, and each prefix run is numbered straight
	/// on from the previous one; the ACT_ run takes 0 to 44, 45 ids.
	/// </summary>
	public const int SE_ACT_ADZAM_MAIN_CANNON = 0;
	public const int SE_ACT_ADZAM_READER = 1;
	public const int SE_ACT_ADZAM_READER_HIT = 2;
	public const int SE_ACT_ADZAM_READER_START = 3;
	public const int SE_ACT_BAZOOKA = 4;
	public const int SE_ACT_BEAM_SABER = 5;
	public const int SE_ACT_BEAMLAUNCHER = 6;
	public const int SE_ACT_BEAMRIFLE_GUNDAM = 7;
	public const int SE_ACT_BEEM_RIFLE = 8;
	public const int SE_ACT_BOSS_BEAM01 = 9;
	public const int SE_ACT_BOSS_BEAM02 = 10;
	public const int SE_ACT_CAUTION = 11;
	public const int SE_ACT_ELECTRIC_ATTACK = 12;
	public const int SE_ACT_EXPLODE = 13;
	public const int SE_ACT_EXPLODE_BIG = 14;
	public const int SE_ACT_FUNNEL_OUT = 15;
	public const int SE_ACT_GM_WALK = 16;
	public const int SE_ACT_GUN = 17;
	public const int SE_ACT_GUNCANNON_WALK = 18;
	public const int SE_ACT_GUNDAM_HAMMER = 19;
	public const int SE_ACT_GUNDAM_WALK = 20;
	public const int SE_ACT_GUNTANK_BOP_MISSILE = 21;
	public const int SE_ACT_GUNTANK_CANNON = 22;
	public const int SE_ACT_GUNTANK_WALK = 23;
	public const int SE_ACT_GYAN_MISSILE = 24;
	public const int SE_ACT_HIT_LARGE = 25;
	public const int SE_ACT_ITEM_GET = 26;
	public const int SE_ACT_MACHINGUN = 27;
	public const int SE_ACT_MAZZELA_TOP = 28;
	public const int SE_ACT_MISSILE= 29;
	public const int SE_ACT_MOVEMENT = 30;
	public const int SE_ACT_NAGINATA_ROLL = 31;
	public const int SE_ACT_RAILGUN = 32;
	public const int SE_ACT_READY_ESFS = 33;
	public const int SE_ACT_READY_ZION = 34;
	public const int SE_ACT_SPECIAL_SKIL = 35;
	public const int SE_ACT_SUICIDE = 36;
	public const int SE_ACT_THRUSTER = 37;
	public const int SE_ACT_TRANCEFORM = 38;
	public const int SE_ACT_VALCUN = 39;
	public const int SE_ACT_WALK = 40;
	public const int SE_ACT_ZGOK_BEAM = 41;
	public const int SE_ACT_ZGOK_MISSILE = 42;
	public const int SE_ACT_ZION_BEAMRIFLE = 43;
	public const int SE_ACT_ZION_WALK = 44;
	/// <summary>
	/// The ANM_ run starts at 45 because the ACT_ run ended at 44, and it covers 35 ids up to 79.
	/// </summary>
	public const int SE_ANM_AVOIDANCE = 45;
	public const int SE_ANM_CRASH_L = 46;
	public const int SE_ANM_CRASH_S = 47;
	public const int SE_ANM_DAMAGE_BEAM = 48;
	public const int SE_ANM_DAMAGE_BULLET = 49;
	public const int SE_ANM_DAMAGE_MISSILE = 50;
	public const int SE_ANM_FAR_BAZOOKA_LARGE = 51;
	public const int SE_ANM_FAR_BAZOOKA_SMALL = 52;
	public const int SE_ANM_FAR_BEAM_GREEN = 53;
	public const int SE_ANM_FAR_BEAM_PINK = 54;
	public const int SE_ANM_FAR_BEAM_SPECIAL = 55;
	public const int SE_ANM_FAR_BEAM_YELLOW = 56;
	public const int SE_ANM_FAR_BULLET_MULTI = 57;
	public const int SE_ANM_FAR_BULLET_SINGLE = 58;
	public const int SE_ANM_FAR_FUNNEL_YELLOW_00 = 59;
	public const int SE_ANM_FAR_FUNNEL_YELLOW_01 = 60;
	public const int SE_ANM_FAR_MEGARYUSHIHOU_YELLOW = 61;
	public const int SE_ANM_FAR_MISSILE_LARGE = 62;
	public const int SE_ANM_FAR_MISSILE_MIDDLE = 63;
	public const int SE_ANM_FAR_MISSILE_SMALL = 64;
	public const int SE_ANM_GUARD_BULLET = 65;
	public const int SE_ANM_MOVE_BLUE = 66;
	public const int SE_ANM_MOVE_ORANGE = 67;
	public const int SE_ANM_NEAR_BLOW_LARGE = 68;
	public const int SE_ANM_NEAR_BLOW_SMALL = 69;
	public const int SE_ANM_NEAR_SLASH_LARGE_PINK = 70;
	public const int SE_ANM_NEAR_SLASH_MIDDLE_GREEN = 71;
	public const int SE_ANM_NEAR_SLASH_MIDDLE_PINK = 72;
	public const int SE_ANM_NEAR_SLASH_MIDDLE_YELLOW = 73;
	public const int SE_ANM_NEAR_SLASH_SMALL_YELLOW = 74;
	public const int SE_ANM_NEAR_SLASH_STAB_PINK = 75;
	public const int SE_ANM_NEAR_SLASH_STAB_YELLOW = 76;
	public const int SE_ANM_PARAMETER_DOWN = 77;
	public const int SE_ANM_PARAMETER_UP = 78;
	public const int SE_ANM_SKILL_CUT_IN = 79;
	/// <summary>
	/// CMN_ ids fill 80 to 89, ten values, directly after SE_ANM_SKILL_CUT_IN at 79.
	/// </summary>
	public const int SE_CMN_CANCEL = 80;
	public const int SE_CMN_CLOSE = 81;
	public const int SE_CMN_DECIDE = 82;
	public const int SE_CMN_DRAG = 83;
	public const int SE_CMN_DROP = 84;
	public const int SE_CMN_JINGLE_LONG = 85;
	public const int SE_CMN_JINGLE_SHORT = 86;
	public const int SE_CMN_OK = 87;
	public const int SE_CMN_OPEN = 88;
	public const int SE_CMN_SWITCH = 89;
	/// <summary>
	/// A lone FLD_ id at 90, followed by the five FRM_ ids 91 to 95.
	/// </summary>
	public const int SE_FLD_MS_TAKEOFF = 90;
	public const int SE_FRM_BUILD = 91;
	public const int SE_FRM_BUILD_ROBOT = 92;
	public const int SE_FRM_HARVEST = 93;
	public const int SE_FRM_HARVEST_BONUS_00 = 94;
	public const int SE_FRM_HARVEST_RESULT = 95;
	/// <summary>
	/// GSH_ ids run from 96 to 107, twelve values, still in name order.
	/// </summary>
	public const int SE_GSH_BASE= 96;
	public const int SE_GSH_CARDSTOP = 97;
	public const int SE_GSH_CUT_IN = 98;
	public const int SE_GSH_CUT_IN_RARE = 99;
	public const int SE_GSH_GET_CARD = 100;
	public const int SE_GSH_RENZOKU_BACK = 101;
	public const int SE_GSH_RENZOKU_BASE = 102;
	public const int SE_GSH_RENZOKU_CARD = 103;
	public const int SE_GSH_RENZOKU_CARD_HIKARU = 104;
	public const int SE_GSH_RENZOKU_END = 105;
	public const int SE_GSH_RENZOKU_RARE_SPARK = 106;
	public const int SE_GSH_RENZOKU_RAREGET = 107;
	/// <summary>
	/// MLT_ ids take 108 to 111.
	/// </summary>
	public const int SE_MLT_BARRIER = 108;
	public const int SE_MLT_FUNNEL = 109;
	public const int SE_MLT_HIT = 110;
	public const int SE_MLT_RECOVER = 111;
	/// <summary>
	/// SYN_ ids take 112 to 119, eight values.
	/// </summary>
	public const int SE_SYN_MOVIE_00 = 112;
	public const int SE_SYN_MOVIE_01 = 113;
	public const int SE_SYN_MOVIE_02 = 114;
	public const int SE_SYN_MOVIE_03 = 115;
	public const int SE_SYN_MOVIE_CARD = 116;
	public const int SE_SYN_MOVIE_LEARN_COMMON = 117;
	public const int SE_SYN_MOVIE_LEARN_FAILURE = 118;
	public const int SE_SYN_MOVIE_LEARN_SUCCESS = 119;
	/// <summary>
	/// TTL_ ids 120 and 121 and the single WAR_ id 122 end the sorted block; summing the runs, 45 +
	/// 35 + 10 + 1 + 5 + 12 + 4 + 8 + 2 + 1 gives 123 ids.
	/// </summary>
	public const int SE_TTL_3DSHOW = 120;
	public const int SE_TTL_START = 121;
	public const int SE_WAR_REALM_CONFLICT = 122;
	/// <summary>
	/// From 123 on, ids follow neither prefix nor name order and mix earlier prefixes with ones
	/// seen only here, such as COM_, RPT_, ACE_, EVT_ and UNT_; each takes the next integer, so
	/// there are still no gaps.
	/// </summary>
	public const int SE_ACT_MISSION_COMP = 123;
	public const int SE_ACT_MISSION_FAIL = 124;
	public const int SE_ACT_3D_SHOW = 125;
	public const int SE_FLD_BATTLESHIP_SEARCH = 126;
	public const int SE_FLD_CONTAINER_FIND = 127;
	public const int SE_FLD_CONTAINER_GET = 128;
	public const int SE_COM_RADER = 129;
	public const int SE_RPT_END_OF_WAR_MATCH = 130;
	/// <summary>
	/// From 131 to 138 the names carry wide tab padding before the value, but numbering still
	/// advances by one per line.
	/// </summary>
	public const int SE_FLD_ACE_FIND_POP			= 131;
	public const int SE_FLD_ACE_FIND_CAUTION		= 132;
	public const int SE_CMN_CHECKBOX				= 133;
	public const int SE_MLT_GUARD					= 134;
	public const int SE_ANM_NEAR_BEAT_MULTI_S				= 135;
	public const int SE_ACE_COMING_UP_EVENT_00				= 136;
	public const int SE_EVT_PASSIVE_ANIM					= 137;
	public const int SE_EVT_PASSIVE_TITLE					= 138;
	/// <summary>
	/// Entries from here come in small runs that share a suffix, such as _ZETA at 139 to 141 and
	/// _QUBELEY at 148, 149 and 151.
	/// </summary>
	public const int SE_ACT_BEAMRIFLE_ZETA = 139;
	public const int SE_ACT_HENKEI_ZETA = 140;
	public const int SE_ACT_MEGALUNCHER_ZETA = 141;
	public const int SE_ACT_BEAMRIFLE_EXIA = 142;
	public const int SE_ACT_GN_DRIVE_STARTUP = 143;
	public const int SE_ACT_HIT_SWORD = 144;
	public const int SE_ACT_SWING_SWORD = 145;
	public const int SE_ACT_THRUSTER_EXIA = 146;
	public const int SE_ACT_THRUSTER_PTOLEMY = 147;
	public const int SE_ACT_AURA_QUBELEY = 148;
	public const int SE_ACT_BEAMGUN_QUBELEY = 149;
	public const int SE_ACT_BEAM_FUNNEL = 150;
	public const int SE_ACT_FUNNEL_OUT_QUBELEY = 151;
	public const int SE_UNT_ESP_PILOT = 152;
	/// <summary>
	/// 153 to 157 hold one BOSS_ id and then four PSY_ ids, ending just before the WZE_ run.
	/// </summary>
	public const int SE_ACT_BOSS_BEAM_TAME = 153;
	public const int SE_ACT_PSY_BEAM_FINGER = 154;
	public const int SE_ACT_PSY_BEAM_KAKUSAN = 155;
	public const int SE_ACT_PSY_KAKUSAN_TAME = 156;
	public const int SE_ACT_PSY_LANDING = 157;
	/// <summary>
	/// The WZE_ run is the longest appended run, ten ids from 158 to 167.
	/// </summary>
	public const int SE_ACT_WZE_BOOT = 158;
	public const int SE_ACT_WZE_BUSTER_RIFLE = 159;
	public const int SE_ACT_WZE_BUSTER_RIFLE_HIT = 160;
	public const int SE_ACT_WZE_CHARGE_BUSTER_RIFLE = 161;
	public const int SE_ACT_WZE_LOCKING = 162;
	public const int SE_ACT_WZE_LOCKON = 163;
	public const int SE_ACT_WZE_MACHINE_CANNON = 164;
	public const int SE_ACT_WZE_MOVE = 165;
	public const int SE_ACT_WZE_THRUSTER = 166;
	public const int SE_ACT_WZE_ZERO_SYSTEM = 167;
	/// <summary>
	/// The ZZG_ run, 168 to 172, holds the highest sound ids.
	/// </summary>
	public const int SE_ACT_ZZG_BEAMRIFLE = 168;
	public const int SE_ACT_ZZG_CANNON = 169;
	public const int SE_ACT_ZZG_HIGH_MEGA_CANNON = 170;
	public const int SE_ACT_ZZG_MISSILE = 171;
	public const int SE_ACT_ZZG_MISSILE_LAUNCHER = 172;
	/// <summary>
	/// One past the last id: 173 equals the count of sounds 0 to 172, with SE_NONE not counted.
	/// Adding a sound means giving it 173 and raising this value by one, or the count no longer
	/// covers it.
	/// </summary>
	public const int SE_CUENUM = 173;

}
